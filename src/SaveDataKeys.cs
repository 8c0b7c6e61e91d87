/*
 * Static table of string names, each holding a fixed opaque value. The names ending in _DATA come
 * first, one per data area, followed by individual names grouped by the area their own names
 * mention. The fields are static but neither const nor readonly, so any code can reassign them at
 * runtime.
 */
using UnityEngine;

public static class SaveDataKeys
{
    /// <summary>
    /// One name per data area.
    /// </summary>
    public static string GENERAL_DATA                   = "riRMoP1by2QpSB3b2P0a";
    public static string STATS_DATA                     = "9G6bvk6nQzxImXNo4qEk";
    public static string RANK_MISSION_DATA              = "9Ox8S2bndXoaMDf0uMvP";
    public static string SKIN_DATA                      = "DmbqMCgUkLws5xnUCGML";
    public static string THEME_DATA                     = "RqqZQIGQiaeyoHNzgJdP";
    public static string POWERUP_DATA                   = "aTmlOS8hlh71Ztx01Zti";
    public static string LOCAL_LEADERBOARDS_DATA        = "mF5GKkr0tp9i19dl2PdG";
    public static string RARE_BUTTERFLIES_DATA          = "S2S1XOo9LYHuEu0mYwG0";
    public static string GIFT_DATA                      = "E9UpEqSdIjL9P9jnXhEt";
    public static string IAP_DATA                       = "cXGnHHSunZTvFJHppfST";
    public static string FACEBOOK_DATA                  = "9tQRhtbjL5h2yvGjJb69";
    public static string FRIEND_VISIT_DATA              = "869rod78lVwnqbFxvy8D";
    public static string ACHIEVEMENT_DATA               = "2QD0rRQorOC6IVl07hS4";
    public static string DS_DATA                        = "WWa1ar7tv5Cm0qWdejm7";
    public static string VUNGLE_DATA                    = "qnNkdnywHLXCBaUlwXtP";

    /// <summary>
    /// Names grouped with the general area by their GENERAL_ prefix.
    /// </summary>
    public static string GENERAL_FIRST_RUN              = "lNkL38ui6Qj9ke2hEbfX";
    public static string GENERAL_MUSIC_ON               = "KHkWonPCAYsvNrBriyMy";
    public static string GENERAL_SOUND_ON               = "tABVngHIvDVccTTEKpdW";
    public static string GENERAL_SHOW_TUTORIAL          = "dSdYPPKNMRWm7o7Z13k6";
    public static string GENERAL_BUTTERFLY_STACK        = "EPhJEmFNfY7HU1DEcP1k";
    public static string GENERAL_GEM_STACK              = "VXeaKb43ud3PNCXc50Hf";
    public static string GENERAL_BUTTERFLY_MULTIPLIER   = "up6KvpJPSFJDfHWgzPH8";

    public static string RANK_LEVEL                     = "dQLCnDF3T8qBGVTWB0Jy";

    public static string CURRENT_THEME_ID               = "byygAe2IpTfx4CGiGTUK";
    
    public static string RARE_BUTTERFLY_LAST_PICKUP_TIME = "o9pHMECPaL6GvY7wB0oW";
    
    public static string LAST_GIFT_SEND_TIME            = "7aMQyGncdQnW8qn6LUeT";
    public static string TODAYS_GIFT_RECIEVERS          = "Vko1uM4ZF3nNTvBhWsWf";
    public static string UNOBTAINED_GIFTS               = "XZK2T0oyHSiRKnLqQyyD";
    
    public static string FACEBOOK_LIKE                  = "dNYMYkYkEQiOaxBTppPL";

    public static string DS_NEWSLETTER_SIGNUP           = "rbTEQQTBP17TWmP3XCxP";
    public static string DS_MORE_GAMES                  = "o3OuAzQrsdafWBLZEJP0";

    public static string VUNGLE_REWARD_DATE             = "BvPTasXZtSHV6EJQmaMR";
    
}

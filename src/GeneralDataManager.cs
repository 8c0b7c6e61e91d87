/*
 * Singleton holding the coin count, stored in PlayerPrefs under "coins": Init loads it when
 * present, and every successful change saves at once.
 */
using UnityEngine;

public class GeneralDataManager : IDataManager
{
    #region Private Fields
    private const string saveKeyGeneral = "general_data";
    private const string saveKeyCoins = "coins";

    private static GeneralDataManager instance;

    [SerializeField]
    private int numCoins = 0;
    #endregion

    #region Properties
    public static GeneralDataManager Instance { get { return instance; } }
    public int NumCoins { get { return numCoins; } }
    #endregion

    #region Public Methods
    public override void Init()
    {
        // Without a stored value, the inspector value is kept.
        if(PlayerPrefs.HasKey(saveKeyCoins))
        {
            numCoins = PlayerPrefs.GetInt(saveKeyCoins, 0);
        }
    }

    public override void Save()
    {
        PlayerPrefs.SetInt(saveKeyCoins, numCoins);
    }

    public void AddCoins(int coins)
    {
        // Negative input is ignored, so AddCoins never lowers the balance.
        if(coins < 0)
            return;
        numCoins = numCoins + coins;

        Save();
    }

    public bool SpendCoins(int coins)
    {
        if(coins < 0)
            return false;

        // All or nothing: with 10 coins, SpendCoins(12) changes nothing and returns false, while
        // SpendCoins(10) leaves 0.
        if(coins <= numCoins)
        {
            numCoins = numCoins - coins;
            Save();
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region Private Functions
    private void Awake()
    {
        instance = this;
    }
    #endregion
}

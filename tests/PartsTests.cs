using System.Linq;
using UnityEngine;
using Xunit;

// The parts the jobs rest on: coins, sound and pools.
public class PartsTests
{
	[Fact]
	public void CollectedCoinsLandAsExactlyTheAmountAndTheCounterShowsIt()
	{
		Play.Start("Data", "UI");
		Play.Steps("wait 0.1");
		var camera = FlyingCoinManager.Instance.CoinCamera;
		// One flight starts from a world point and one from a transform.
		FlyingCoinManager.Instance.Collect(13, new Vector3(1, 2, 3), camera);
		FlyingCoinManager.Instance.Collect(4, GameObject.Find("Wipe").transform, camera);
		Play.Steps("wait 2");
		// The 2 s wait lets both flights land, and 13 + 4 = 17, with the label showing the same.
		Assert.Equal(17, GeneralDataManager.Instance.NumCoins);
		Assert.Equal("17", GameObject.Find("Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void SoundsPlayOnFreeSourcesWithRisingPitchAndStopWithOrWithoutFading()
	{
		Play.Start("Data");
		var sound = SoundEffectManager.Instance;
		var sources = sound.GetComponentsInChildren<SoundEffectController>();
		var output = Play.Capture(() => { sound.PlaySoundEffect(SoundEffectID.LSMotorLoop); sound.PlaySoundEffect(SoundEffectID.Yay); });
		Assert.Contains("[audio] LSMotorLoop", output);
		Assert.Contains("[audio] Yay", output);
		Assert.Equal(2, sources.Count(s => s.IsPlaying));

		sound.StopSoundEffect(SoundEffectID.Yay);
		Assert.Equal(SoundEffectID.LSMotorLoop, sources.Single(s => s.IsPlaying).ID);
		// With fading it still plays at 0.2 s and has stopped by 0.7 s.
		sound.StopSoundEffect(SoundEffectID.LSMotorLoop, true);
		Play.Steps("wait 0.2");
		Assert.Single(sources, s => s.IsPlaying);
		Play.Steps("wait 0.5");
		Assert.DoesNotContain(sources, s => s.IsPlaying);

		sound.PlaySoundEffect(SoundEffectID.CoinPickup);
		sound.PlaySoundEffect(SoundEffectID.CoinPickup);
		// A second play of a sound that is still playing is pitched 0.005 higher.
		Assert.Equal(new[] { 1f, 1.005f }, sources.Where(s => s.IsPlaying).Select(s => s.audio.pitch).OrderBy(p => p));
		// Passing false stops at once, without a fade.
		sound.StopAllSoundEffects(false);
		Assert.DoesNotContain(sources, s => s.IsPlaying);

		// This turns sound effects off. RequireReceiver makes the call fail if the manager no
		// longer handles the message.
		sound.SendMessage("OnSoundEffectsChanged", false, SendMessageOptions.RequireReceiver);
		output = Play.Capture(() => sound.PlaySoundEffect(SoundEffectID.Yay));
		Assert.DoesNotContain("[audio]", output);
	}

	[Fact]
	public void PoolsHandOutTheirTypeAndFollowTheirEmptyPoolOption()
	{
		Play.Start("Data");
		var pool = GameObject.Find("Coin Particles").GetComponent<GameObjectPoolController>();
		// Taking four empties this pool.
		var taken = Enumerable.Range(0, 4).Select(i => PoolManager.Instance.GetPoolable<CoinParticleController>()).ToArray();
		Assert.True(pool.IsPoolEmpty);
		// Under its default option an empty pool still hands one out.
		Assert.NotNull(PoolManager.Instance.GetPoolable<CoinParticleController>());

		Poolable returned = null;
		taken[0].OnReturnedToPool += p => returned = p;
		Builder.Set(pool, "onPoolEmpty", "Recycle");
		// Recycle takes back taken[0], the first one handed out, and raises its return event
		// before handing it out again.
		Assert.Same(taken[0], PoolManager.Instance.GetPoolable<CoinParticleController>());
		Assert.Same(taken[0], returned);

		Builder.Set(pool, "onPoolEmpty", "ReturnNull");
		Assert.Null(PoolManager.Instance.GetPoolable<CoinParticleController>());

		// After Init the particle goes back to the pool by itself within 1.1 s.
		taken[1].Init();
		Play.Steps("wait 1.1");
		Assert.True(pool.IsInPool(taken[1]));
	}
}

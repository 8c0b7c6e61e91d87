// Stand-in for GoKit, the tween library: tweens that really move their targets over their duration,
// run each frame by a MonoBehaviour this stand-in makes. Written from the game's calls only.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, SineIn, SineOut, SineInOut, BackOut, BackEaseOut, ElasticOut, ExpoOut }
public enum GoLookAtType { None, NextPathNode, TargetTransform }
public enum GoShakeType { Position }
public enum GoLoopType { RestartFromBeginning, PingPong }

public static class Go
{
	internal class Runner : MonoBehaviour
	{
		internal List<AbstractGoTween> tweens = new List<AbstractGoTween>();
		void Update()
		{
			foreach(var tween in tweens.ToArray())
				if(!tween.paused && !tween.Update(Time.deltaTime)) tweens.Remove(tween);
		}
	}

	static Runner runner;
	internal static List<AbstractGoTween> Tweens
	{
		get
		{
			if(runner == null) runner = new GameObject("GoKit").AddComponent<Runner>();
			return runner.tweens;
		}
	}

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		var tween = new GoTween(target, duration, config);
		Tweens.Add(tween);
		return tween;
	}

	public static GoTween from(object target, float duration, GoTweenConfig config)
	{
		var tween = to(target, duration, config);
		tween.isFrom = true;
		return tween;
	}

	public static void killAllTweensWithTarget(object target)
	{
		Tweens.RemoveAll(t => t is GoTween && ReferenceEquals(((GoTween)t).target, target));
	}
}

public abstract class AbstractGoTween
{
	internal bool paused;
	// Advances the tween; false once it has ended.
	internal abstract bool Update(float deltaTime);
	internal abstract void Restart();
}

public class GoTween : AbstractGoTween
{
	internal object target;
	internal bool isFrom;
	float duration, elapsed;
	GoTweenConfig config;
	List<Action<float>> appliers;
	Action<AbstractGoTween> onComplete;

	public GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
	}

	public GoTween setOnCompleteHandler(Action<AbstractGoTween> handler)
	{
		onComplete = handler;
		return this;
	}

	internal override void Restart() { elapsed = 0; appliers = null; }

	internal override bool Update(float deltaTime)
	{
		var unityTarget = target as UnityEngine.Object;
		if((object)unityTarget != null && unityTarget == null) return false;
		if(appliers == null) appliers = config.properties.ConvertAll(p => p(target));
		elapsed += deltaTime;
		int cycle = duration > 0 ? (int)(elapsed / duration) : int.MaxValue;
		bool ended = config.iterations >= 0 && cycle >= Math.Max(config.iterations, 1);
		float t = ended ? 1 : (elapsed - cycle * duration) / duration;
		if(!ended && config.loopType == GoLoopType.PingPong && cycle % 2 == 1) t = 1 - t;
		float eased = Ease(config.easeType, t);
		foreach(var apply in appliers) apply(isFrom ? 1 - eased : eased);
		if(ended && onComplete != null) onComplete(this);
		return !ended;
	}

	static float Ease(GoEaseType type, float t)
	{
		const float s = 1.70158f;
		switch(type)
		{
			case GoEaseType.SineIn: return 1 - Mathf.Cos(t * Mathf.PI / 2);
			case GoEaseType.SineOut: return Mathf.Sin(t * Mathf.PI / 2);
			case GoEaseType.SineInOut: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
			case GoEaseType.BackOut:
			case GoEaseType.BackEaseOut: return (t - 1) * (t - 1) * ((s + 1) * (t - 1) + s) + 1;
			case GoEaseType.ElasticOut: return t >= 1 ? 1 : Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * 2 * Mathf.PI / 3) + 1;
			case GoEaseType.ExpoOut: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
			default: return t;
		}
	}
}

public class GoTweenChain : AbstractGoTween
{
	List<AbstractGoTween> items = new List<AbstractGoTween>();
	int index;

	public GoTweenChain append(AbstractGoTween tween)
	{
		items.Add(tween);
		return this;
	}

	public void pause() { paused = true; }

	/// <summary>
	/// This stub ignores time and always restarts the chain from its first tween, unlike GoKit,
	/// whose goToAndPlay seeks to the given time.
	/// </summary>
	public void goToAndPlay(float time)
	{
		index = 0;
		foreach(var item in items) item.Restart();
		paused = false;
		if(!Go.Tweens.Contains(this)) Go.Tweens.Add(this);
	}

	internal override void Restart() { index = 0; foreach(var item in items) item.Restart(); }

	internal override bool Update(float deltaTime)
	{
		while(index < items.Count && !items[index].Update(deltaTime)) index++;
		return index < items.Count;
	}
}

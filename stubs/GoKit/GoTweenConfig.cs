// Stand-in for GoKit, the tween library: what a tween changes, its easing and its loops.
// Each property, given the target, notes where it starts and returns how to set it at time t (0 to 1).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each property function is handed the target when the tween starts, reads its start value at that
/// moment, and returns a setter that applies progress from 0 to 1; nothing in this file reads the
/// stored ease type, iterations or loop type.
/// </summary>
public class GoTweenConfig
{
	internal List<Func<object, Action<float>>> properties = new List<Func<object, Action<float>>>();
	internal GoEaseType easeType = GoEaseType.Linear;
	internal int iterations = 1;
	internal GoLoopType loopType;

	static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

	GoTweenConfig Add(Func<object, Action<float>> property)
	{
		properties.Add(property);
		return this;
	}

	public GoTweenConfig positionPath(GoSpline path, bool isRelative, GoLookAtType lookAtType, Transform lookTarget)
	{
		return Add(o =>
		{
			var t = (Transform)o;
			var offset = isRelative ? t.position : Vector3.zero;
			return f =>
			{
				var point = path.getPointOnPath(f) + offset;
				if(lookAtType == GoLookAtType.NextPathNode && (path.getPointOnPath(Math.Min(f + 0.01f, 1)) + offset - point).magnitude > 1e-4f)
					t.LookAt(path.getPointOnPath(Math.Min(f + 0.01f, 1)) + offset);
				t.position = point;
				if(lookAtType == GoLookAtType.TargetTransform && lookTarget != null) t.LookAt(lookTarget);
			};
		});
	}
	public GoTweenConfig positionPath(GoSpline path, bool isRelative) { return positionPath(path, isRelative, GoLookAtType.None, null); }

	public GoTweenConfig localPosition(Vector3 end, bool isRelative = false)
	{
		return Add(o => { var t = (Transform)o; var start = t.localPosition; var to = isRelative ? start + end : end; return f => t.localPosition = Lerp(start, to, f); });
	}

	public GoTweenConfig rotation(Vector3 eulerAngles, bool isRelative = false)
	{
		return localRotationTo(o => ((Transform)o).rotation, (o, q) => ((Transform)o).rotation = q, Quaternion.Euler(eulerAngles), isRelative);
	}

	public GoTweenConfig localRotation(Quaternion end, bool isRelative = false)
	{
		return localRotationTo(o => ((Transform)o).localRotation, (o, q) => ((Transform)o).localRotation = q, end, isRelative);
	}

	GoTweenConfig localRotationTo(Func<object, Quaternion> get, Action<object, Quaternion> set, Quaternion end, bool isRelative)
	{
		return Add(o => { var start = get(o); var to = isRelative ? start * end : end; return f => set(o, Quaternion.Lerp(start, to, f)); });
	}

	public GoTweenConfig scale(float end) { return scale(Vector3.one * end); }
	public GoTweenConfig scale(Vector3 end, bool isRelative = false)
	{
		return Add(o => { var t = (Transform)o; var start = t.localScale; var to = isRelative ? start + end : end; return f => t.localScale = Lerp(start, to, f); });
	}

	// Jitters the position by up to the given amount, less and less, then puts it back.
	public GoTweenConfig shake(Vector3 amount, GoShakeType shakeType, int frameMod = 1, bool useLocalProperties = false)
	{
		return Add(o =>
		{
			var t = (Transform)o;
			var start = useLocalProperties ? t.localPosition : t.position;
			return f =>
			{
				var r = UnityEngine.Random.insideUnitSphere;
				var p = f >= 1 ? start : start + Vector3.Scale(r, amount) * (1 - f);
				if(useLocalProperties) t.localPosition = p; else t.position = p;
			};
		});
	}

	public GoTweenConfig materialColor(Color end, string propertyName)
	{
		return Add(o => { var m = (Material)o; var start = m.GetColor(propertyName); return f => m.SetColor(propertyName, Color.Lerp(start, end, f)); });
	}

	public GoTweenConfig floatProp(string propertyName, float end, bool isRelative = false)
	{
		return Add(o => { var m = Member(o, propertyName); var start = (float)m.get(); var to = isRelative ? start + end : end; return f => m.set(start + (to - start) * f); });
	}

	public GoTweenConfig vector3Prop(string propertyName, Vector3 end, bool isRelative = false)
	{
		return Add(o => { var m = Member(o, propertyName); var start = (Vector3)m.get(); var to = isRelative ? start + end : end; return f => m.set(Lerp(start, to, f)); });
	}

	static (Func<object> get, Action<object> set) Member(object o, string name)
	{
		var p = o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(p != null) return (() => p.GetValue(o), v => p.SetValue(o, v));
		var fi = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return (() => fi.GetValue(o), v => fi.SetValue(o, v));
	}

	public GoTweenConfig setEaseType(GoEaseType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
	{
		this.iterations = iterations;
		this.loopType = loopType;
		return this;
	}
}

// A path through its nodes: straight lines, or a curve (Catmull-Rom) that passes through each node.
public class GoSpline
{
	Vector3[] nodes;
	bool straight;
	float[] lengths;

	public GoSpline(Vector3[] nodes, bool useStraightLines)
	{
		this.nodes = nodes;
		straight = useStraightLines;
	}
	public GoSpline(Vector3[] nodes) : this(nodes, false) { }

	public void buildPath()
	{
		lengths = new float[nodes.Length];
		for(int i = 1; i < nodes.Length; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(nodes[i - 1], nodes[i]);
	}

	public Vector3 getPointOnPath(float t)
	{
		if(lengths == null) buildPath();
		if(nodes.Length == 1) return nodes[0];
		float total = lengths[nodes.Length - 1], d = Mathf.Clamp01(t) * total;
		int i = 1;
		while(i < nodes.Length - 1 && lengths[i] < d) i++;
		float span = lengths[i] - lengths[i - 1], u = span > 0 ? (d - lengths[i - 1]) / span : 1;
		if(straight) return Vector3.Lerp(nodes[i - 1], nodes[i], u);
		Vector3 p0 = nodes[Math.Max(i - 2, 0)], p1 = nodes[i - 1], p2 = nodes[i], p3 = nodes[Math.Min(i + 1, nodes.Length - 1)];
		return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * u * u + (3 * p1 - p0 - 3 * p2 + p3) * u * u * u);
	}
}

/*
 * Runs the whole build as one coroutine. For each step it rotates the model to the step's angle,
 * sets up the step's ghosts and draggable copies, and hands the step to the parts panel. It then
 * updates every copy each frame until the step reports done. After the last step, coins fly from
 * every part and the scene exits. Throughout, the ghost material's tint alpha pulses between 0.05
 * and 0.2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StructureController : MonoBehaviour
{	
	[SerializeField] private	StructureData 	data;
	[SerializeField] private	Transform		modelTransform;
	[SerializeField] private	Material		ghostMaterial;

	#region Public Methods
	
	public	void	Init()
	{
		StartCoroutine(CoBuild());
	}
	#endregion

	#region Private Method

	IEnumerator	CoBuild()
	{
		var	steps = data.Steps;
		ghostMaterial.SetColor("_TintColor", new Color(1,1,1, 0.05f));
		// An iteration count of -1 makes the ping-pong repeat without end, which is why the tween
		// is killed before exit.
		Go.to(ghostMaterial, 0.55f, new GoTweenConfig().materialColor(new Color(1,1,1,0.2f), "_TintColor")
															.setIterations(-1, GoLoopType.PingPong));
		
		
		for(var i=0; i<steps.Length; i++)
		{
			yield return new WaitForSeconds(0.55f);
			
			Go.to(modelTransform, 0.6f, new GoTweenConfig().rotation(steps[i].Rotation).setEaseType(GoEaseType.BackOut));
			SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.BuildRotate);
			
			// The wait outlasts the 0.6 s rotation, so the parts appear only after the model has
			// turned.
			yield return new WaitForSeconds(0.7f);
			
			steps[i].Init(ghostMaterial);
			
			yield return new WaitForSeconds(0.25f);
			UIStructurePartsPanelController.Instance.Init(steps[i]);
			
			while(steps[i].IsDone == false)
			{
				for(var j=0; j<steps[i].AssemblyParts.Length; j++)
				{
					// Dragging is driven from here, so a step's copies move only while that step
					// is current.
					steps[i].AssemblyParts[j].UpdateDrag();
				}
				
				yield return null;
			}
			
			SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.Yay);
		}

		// The assembled copies sit under the originals' parents, so they are found here and each
		// one sends out coins, 0.1 s apart.
		var parts = GetComponentsInChildren<StructurePartController>();

		foreach(var part in parts)
		{
			FlyingCoinManager.Instance.Collect(2, part.transform, BuildSceneController.Instance.mainCamera);

			yield return new WaitForSeconds(0.1f);
		}

		Go.killAllTweensWithTarget(ghostMaterial);
		yield return new WaitForSeconds(2.0f);
		BuildSceneController.Instance.Exit();
	}
	
	#endregion
}

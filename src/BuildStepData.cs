/*
 * Holds one build step: the model rotation for the step and the parts placed in it. Start hides
 * each original part. Init then clones every part into a draggable copy parked far out of view and
 * turns the original into a pulsing ghost. When a copy reports it is assembled, its matching
 * original is destroyed. Once every copy is assembled, IsDone turns true, which the structure
 * controller polls.
 */
using UnityEngine;

public class BuildStepData : MonoBehaviour
{
	[SerializeField] private Vector3 					rotation;
	[SerializeField] private StructurePartController[] 	parts;
	
	private StructurePartController[] assemblyParts;
	
	private	bool isDone;

	#region Properties

	public Vector3 Rotation
	{
		get{ return rotation; }
	}
	
	public StructurePartController[] Parts
	{
		get{ return parts; }
	}	

	public StructurePartController[] AssemblyParts
	{
		get{ return assemblyParts; }
	}
	
	public bool IsDone
	{
		get{ return isDone; }
	}
	#endregion

	#region Public Methods

	public	void	Init(Material ghostMaterial)
	{
		CreateAssemblyParts(ghostMaterial);
	}

	#endregion
	
	#region Monobehaviour
	
	private void Start ()
	{
		for(var i=0; i<parts.Length; i++)
		{
			// Init(true) records each part's default pose and hides its renderer.
			parts[i].Init(true);
		}
	}
	
	#endregion

	#region Private Methods

	private void CreateAssemblyParts(Material ghostMaterial)
	{
		assemblyParts = new StructurePartController[parts.Length];
		
		for(var i=0; i<parts.Length; i++)
		{
			parts[i].GetComponentInChildren<Renderer>().enabled = true;
			
			//create temp object
			assemblyParts[i] = (StructurePartController)Instantiate(parts[i]);
			
			assemblyParts[i].transform.parent = parts[i].transform.parent;
			assemblyParts[i].transform.position = parts[i].transform.position;
			assemblyParts[i].transform.localRotation = parts[i].transform.localRotation;
			assemblyParts[i].transform.localScale = parts[i].transform.localScale;
			// Init(false) has to run before the copy is moved away, because it stores the current
			// local position as the snap target.
			assemblyParts[i].Init(false);
			assemblyParts[i].transform.localPosition = new Vector3(-1000, -1000, -1000);
			
			assemblyParts[i].OnPartAssembled += OnPartAssembled;
			parts[i].MakeGhost(ghostMaterial);
		}
	}

	private void OnPartAssembled(StructurePartController structurePartController)
	{
		for(var i=0; i<assemblyParts.Length; i++)
		{
			// Copies and originals share an index, so the original slot at the matching index is
			// removed and the assembled copy takes its place.
			if(structurePartController == assemblyParts[i])
			{
				Destroy(parts[i].gameObject);
			}
		}
		
		// The method returns while any copy is still unassembled. Only when all copies are
		// assembled are the handlers removed and the step marked done.
		for(var i=0; i<assemblyParts.Length; i++)
		{
			if(assemblyParts[i].IsAssembled == false)
			{
				return;
			}
		}
		
		for(var i=0; i<assemblyParts.Length; i++)
		{
			assemblyParts[i].OnPartAssembled -= OnPartAssembled;
		}
		
		isDone=true;
		
	}

	#endregion
}

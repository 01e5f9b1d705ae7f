using UnityEngine;

/// <summary>
/// The mesh is hidden in Awake, so only the line between the first two hinges is visible.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(LineRenderer))]
public class LineHinges : MonoBehaviour {
	public GameObject[] lineHinges;
	LineRenderer lineRenderer;


	private bool hasIncrementedScore;

	void Awake(){
		GetComponent<MeshRenderer> ().enabled = false;
		lineRenderer=GetComponent<LineRenderer>();

	}

	void Start(){
		drawLine ();

	}
	/// <summary>
	/// Draws the line.
	/// </summary>
	public void drawLine(){
		// Needs at least two hinges. Positions are read only when called, so call this again after
		// hinges move.
		lineRenderer.SetPosition (0, lineHinges [0].transform.position);
		lineRenderer.SetPosition (1, lineHinges [1].transform.position);
	}

	/// <summary>
	/// Determines whether to  increment score if this is first time player passed this gap
	/// </summary>
	/// <returns><c>1</c> if it should increment score <c>otherwise 0</c>.</returns>
	public int incrementScore(){
		// Returns 1 only on the first call, so each gap scores once.
		if(hasIncrementedScore)
			return 0;
		
		hasIncrementedScore = true;
		return 1;
	}

	public GameObject[] getLineHinges(){
		return lineHinges;
	}

	public void enableLine(){
		lineRenderer.enabled = true;
	}
	public void disableLine(){
		lineRenderer.enabled = false;
	}

}

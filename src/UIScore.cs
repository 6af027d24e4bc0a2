/*
 * Shows the score, with its prefix, on a text mesh and its shadow copy whenever setScore runs.
 */
using UnityEngine;

public class UIScore : MonoBehaviour {
	
	private int score;
	public TextMesh scoreMesh;
	public TextMesh scoreShadowMesh;
	
	public string scorePrefix = "score : ";
	
	/// <summary>
	/// Both meshes get the same string, so they never show different values.
	/// </summary>
	void setScore(int newScore){
		score = newScore;
		scoreMesh.text = scorePrefix + score;
		scoreShadowMesh.text = scorePrefix + score;
	}
}

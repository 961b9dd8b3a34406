using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the road piece by piece, each joined to the end of the one before. activePieces[i] is
/// piece i, which is how a car's linearZ finds its piece.
/// </summary>
public class RoadGeneratorScript : MonoBehaviour
{
	public GameObject roadPiecePrefab;
	public int piecesAhead = 10;
	public float maxTurnDegrees = 20.0f;

	public List<GameObject> activePieces = new List<GameObject>();

	void Awake()
	{
		GameVars.roadGeneratorScript = this;
		AddPieces();
	}

	void FixedUpdate()
	{
		AddPieces();
	}

	// Keeps piecesAhead pieces beyond the player, enough for every car placed ahead of it.
	void AddPieces()
	{
		while (activePieces.Count < (int)GameVars.playerLinearZ + piecesAhead)
		{
			GameObject piece = Instantiate(roadPiecePrefab) as GameObject;
			RoadPieceScript road = piece.GetComponent<RoadPieceScript>();
			road.turnDegrees = TNRandom.RandBetweenFloat(-maxTurnDegrees, maxTurnDegrees);

			piece.transform.position = transform.position;
			piece.transform.rotation = transform.rotation;
			if (activePieces.Count > 0)
			{
				RoadPieceScript last = activePieces[activePieces.Count - 1].GetComponent<RoadPieceScript>();
				piece.transform.position = last.EvaluatePosition(2, 1);
				piece.transform.rotation = last.transform.rotation * Quaternion.Euler(0, last.turnDegrees, 0);
			}
			activePieces.Add(piece);
		}
	}
}

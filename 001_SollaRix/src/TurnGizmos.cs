/*
 * Draws editor gizmos for a turn junction on a tile grid. It shows four tiles, marker lines at the
 * swipe, start-turn and end-turn distances, straight approach paths, and a cubic Bezier curve
 * through the turn toward the left exit. OnDrawGizmos computes the centre of the first tile and
 * runs the drawing steps in a fixed order. The order matters because DrawTurnModif stores the
 * marker positions that DrawPath, BezierSetup and TurnBezier read, and BezierSetup may overwrite
 * _startPos before the curve is drawn.
 */
using UnityEngine;

public sealed class TurnGizmos : MonoBehaviour
{
	public int TileSize = 12;
	public float TangentsMult;
	public float EndTurn = 10.0f;
	public float StartTurn = 10.0f;
	public float SwipeReceiveDist = 16.0f;
	public float CharPosDebug = 13.0f;

	private Vector3 _leftEndPos;
	private Vector3 _rightEndPos;
	private Vector3 _startPos;
	private Vector3 _endPos;
	private Vector3 _charPos;
	private Vector3 _inTang;
	private Vector3 _outTang;

	void OnDrawGizmos()
	{
		var centerPos = transform.position;
		var rotation = transform.rotation;

		// Integer division rounds odd sizes down: 12 gives 6, and 13 also gives 6.
		var surface = TileSize / 2;
		// Half a tile right and half a tile back (negative z) from the transform, the middle of
		// the tile whose corner is the transform.
		var surfaceCenter = new Vector3(surface, 0.0f, -surface);
		var centetTilePos = centerPos + rotation * surfaceCenter;

		DrawTilesArea(centerPos, rotation, centetTilePos);
		DrawTurnModif(centetTilePos, rotation);
		DrawPath(centetTilePos, rotation);
		BezierSetup(centetTilePos, rotation);
		TurnBezier();
	}

	private void DrawTilesArea(Vector3 position, Quaternion rotation, Vector3 centerPos)
	{
		Gizmos.color = Color.white;

		// The transform is the front-left corner of the first tile; the neighbouring tiles are one
		// tile to the left, right and back.
		DrawTile(position, rotation);
		DrawTile(position + rotation*Vector3.left*TileSize, rotation); //left
		DrawTile(position + rotation*Vector3.right*TileSize, rotation); //right
		DrawTile(position + rotation*Vector3.back*TileSize, rotation); //back

		Gizmos.DrawSphere(centerPos, 0.3f);
	}

	private void DrawTile(Vector3 position, Quaternion rotation)
	{
		var tileRight = rotation*Vector3.right*TileSize;
		var tileRightPos = position + tileRight;

		var tileBack = position + rotation*Vector3.back*TileSize;
		var tileBackRight = tileBack + tileRight;

		Gizmos.DrawLine(position, tileRightPos);
		Gizmos.DrawLine(position, tileBack);
		Gizmos.DrawLine(tileBack, tileBackRight);
		Gizmos.DrawLine(tileRightPos, tileBackRight);
	}

	private void DrawTurnModif(Vector3 centerPos, Quaternion rotation)
	{
		Gizmos.color = Color.red;
		// The red swipe line is only drawn; its position is not stored.
		DrawModif(centerPos, rotation, Vector3.back, SwipeReceiveDist);

		Gizmos.color = Color.blue;

		_startPos = DrawModif(centerPos, rotation, Vector3.back, StartTurn);
		_leftEndPos = DrawModif(centerPos, rotation, Vector3.left, EndTurn);
		_rightEndPos = DrawModif(centerPos, rotation, Vector3.right, EndTurn);

		_charPos = centerPos + rotation*Vector3.back*CharPosDebug;
		Gizmos.DrawSphere(_charPos, 0.3f);
	}

	private Vector3 DrawModif(Vector3 centerPos, Quaternion rotation, Vector3 dir, float mod)
	{
		// Places the marker at distance mod along dir. Its crossbar runs perpendicular to dir in
		// the horizontal plane, one unit to each side; for dir = back the offsets are -1 and +1 on
		// x.
		var modified = centerPos + rotation*dir*mod;

		var modifiedRightPos = modified + rotation*Vector3.Cross(dir, Vector3.down);
		var modifiedLeftPos = modified + rotation*Vector3.Cross(dir, Vector3.up);

		Gizmos.DrawLine(modifiedRightPos, modifiedLeftPos);

		return modified;
	}

	private void DrawPath(Vector3 centerPos, Quaternion rotation)
	{
		var tempPos = centerPos;

		// Each path starts three tiles out from the centre and ends at the marker stored for that
		// direction.
		var leftPos = tempPos + rotation*Vector3.left*TileSize*3;
		var rightPos = tempPos + rotation*Vector3.right*TileSize*3;
		var backPos = tempPos + rotation*Vector3.back*TileSize*3;

		Gizmos.color = Color.yellow;
		Gizmos.DrawLine(leftPos, _leftEndPos);
		Gizmos.DrawLine(rightPos, _rightEndPos);
		Gizmos.DrawLine(backPos, _startPos);
		Gizmos.DrawLine(_charPos, _startPos);
	}

	private void BezierSetup(Vector3 centerPos, Quaternion rotation)
	{
		_endPos = _leftEndPos;
		// When the character is closer to the centre than the start marker, the curve starts at
		// the character and the end moves farther out by the difference. For example, CharPosDebug
		// 8 and StartTurn 10 push the end 2 units farther along the left exit.
		if (CharPosDebug < StartTurn)
		{
			_startPos = _charPos;

			var dir = (_endPos - centerPos).normalized;
			_endPos -= dir*(CharPosDebug - StartTurn);
		}

		// Tangents point from the start into the centre and from the centre out to the end, so the
		// curve leaves and arrives along the straight paths.
		_inTang = (centerPos - _startPos).normalized;
		_outTang = (_endPos - centerPos).normalized;
	}

	private void TurnBezier()
	{
		var lastpos = _startPos;
		// Draws 100 segments from t = 0.01 to t = 1, each joined to the previous point, starting
		// from _startPos at t = 0.
		for (var i = 1; i <= 100; i++)
		{
			// The inner control points sit TangentsMult units along the tangents; with
			// TangentsMult 0 the curve collapses to a straight line from start to end.
			var newPos = CubicBezier(_startPos, _startPos + _inTang*TangentsMult, _endPos - _outTang*TangentsMult, _endPos, i/100f);
			Gizmos.DrawLine(lastpos, newPos);
			lastpos = newPos;
		}
	}

	/// <summary>
	/// Bernstein form of a cubic Bezier with t clamped to 0..1; at t = 0.5 the four points are
	/// weighted 1/8, 3/8, 3/8 and 1/8.
	/// </summary>
	private static Vector3 CubicBezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		return oneMinusT*oneMinusT*oneMinusT*p0 + 3f*oneMinusT*oneMinusT*t*p1 + 3f*oneMinusT*t*t*p2 + t*t*t*p3;
	}
}

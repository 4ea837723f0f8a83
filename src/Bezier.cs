/*
 * Samples a quadratic Bezier curve into a LineRenderer and the points array. It then cuts the line
 * short by a fraction that grows with startScript.accurate and moves lastEffect to the last point
 * kept.
 */
using UnityEngine;

public class Bezier : MonoBehaviour {

	public float sections = 10.0f;
	public GameObject lastEffect;
	public Vector3[] points;
	
	private LineRenderer lineRenderer;
	
	// Use this for initialization
	void Start () {
		lineRenderer = GetComponent(typeof(LineRenderer)) as LineRenderer;
		lineRenderer.SetVertexCount((int) sections + 1);
	}
	
	public Vector3 GetQuadraticCoordinates(float t, Vector3 p0, Vector3 c0, Vector3 p1){
		return Mathf.Pow (1 - t, 2) * p0 + 2 * t * (1- t) * c0 + Mathf.Pow(t, 2) * p1;
		}
	
	public void Plot(Vector3 p0,Vector3 c0,Vector3 p1){
		lineRenderer.SetVertexCount((int) sections + 1);
		float parameter = 0;
		lineRenderer.SetPosition( 0, transform.position );
		// points must hold at least sections + 1 entries, because the loop writes index sections.
		points[0] = transform.position;
		for( int i=1; i <= sections; i++){
			parameter = i/(sections-1);
			Vector3 Coordinate = GetQuadraticCoordinates(parameter,p0,c0,p1);
			lineRenderer.SetPosition(i, Coordinate);
			points[i]=Coordinate;
			}
		// E.g. sections 10 and accurate 0.5 give 10 * 0.6 = 6, which keeps 7 vertices and places
		// lastEffect at points[6].
		float section=sections*(0.4f+startScript.accurate*0.4f);
		lineRenderer.SetVertexCount( (int) section + 1);
		lastEffect.transform.position=points[(int)section];
		}
}

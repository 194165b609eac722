// Stand-in for UnityEngine.Camera (the Unity engine is not here): an orthographic camera; Camera.main is
// the active one tagged "MainCamera".
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3 (at.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				at.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, at.z + position.z);
		}
	}
}

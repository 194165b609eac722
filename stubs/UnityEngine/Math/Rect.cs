// Stand-in for UnityEngine.Rect (the Unity engine is not here): a rectangle from its corner (x, y) and its
// size; yMax is y + height.
namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { (this.x, this.y, this.width, this.height) = (x, y, width, height); }

		public float yMax { get { return y + height; } }

		public Vector2 size { get { return new Vector2 (width, height); } }
	}
}

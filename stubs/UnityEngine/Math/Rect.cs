// Stand-in for UnityEngine.Rect (the Unity engine is not here): the maths as Unity defines it.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		// Setting a min edge keeps the opposite edge where it was; setting a max edge keeps the min edge.
		public float xMin { get { return x; } set { float oldXMax = xMax; x = value; width = oldXMax - x; } }
		public float yMin { get { return y; } set { float oldYMax = yMax; y = value; height = oldYMax - y; } }
		public float xMax { get { return x + width; } set { width = value - x; } }
		public float yMax { get { return y + height; } set { height = value - y; } }

		public Vector2 center
		{
			get { return new Vector2(x + width / 2f, y + height / 2f); }
			set { x = value.x - width / 2f; y = value.y - height / 2f; }
		}
		public Vector2 size
		{
			get { return new Vector2(width, height); }
			set { width = value.x; height = value.y; }
		}

		// Min edges inclusive, max edges exclusive.
		public bool Contains(Vector2 point)
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}
	}
}

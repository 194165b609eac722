// Stand-in for Unity's rendering types (the Unity engine is not here): nothing is drawn. Sprites, renderers,
// materials, particle systems and animators only keep the state the scripts set, for the host to read.
// Texture2D really holds pixels: ReadPixels copies the blank (black) screen and EncodeToPNG writes a valid
// PNG of them (zlib from System.IO.Compression, CRC-32 from System.IO.Hashing).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>A named picture; the host makes blank placeholders with <see cref="Create(string, float, float)"/>.</summary>
	public sealed class Sprite : Object
	{
		/// <summary>Size in pixels (what Image.SetNativeSize takes).</summary>
		public Rect rect { get; private set; }

		Sprite () { }

		/// <summary>A blank placeholder sprite of that name and pixel size.</summary>
		public static Sprite Create (string name, float width = 0f, float height = 0f)
		{
			return new Sprite { name = name, rect = new Rect (0f, 0f, width, height) };
		}
	}

	public class Material : Object
	{
		public Material (string name) { this.name = name; }
	}

	/// <summary>A Component with its own enabled flag, as in Unity.</summary>
	public class Renderer : Component
	{
		bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public Color startColor = Color.white;
	}

	public class Animator : Behaviour
	{
		/// <summary>Triggers set and not yet reset (nothing consumes them here: there is no state machine).</summary>
		public readonly HashSet<string> pendingTriggers = new HashSet<string> ();

		/// <summary>The state the animator is in on layer 0; the host (scene) sets it.</summary>
		public string currentState = "";

		public float speed = 1f;

		public void SetTrigger (string name) { pendingTriggers.Add (name); }

		public void ResetTrigger (string name) { pendingTriggers.Remove (name); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (currentState); }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo (string state) { this.state = state ?? ""; }

		/// <summary>True for the state's name.</summary>
		public bool IsName (string name) { return name == state; }
	}

	public class Texture2D : Object
	{
		readonly byte[] pixels; // RGBA, row 0 at the bottom as in Unity

		public int width { get; private set; }
		public int height { get; private set; }

		/// <summary>A new texture, every pixel transparent black.</summary>
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		/// <summary>Copies the screen rectangle <paramref name="source"/> (bottom-left origin) to (destX, destY); the blank screen is opaque black.</summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) {
					int i = ((destY + y) * width + destX + x) * 4;
					pixels[i] = pixels[i + 1] = pixels[i + 2] = 0;
					pixels[i + 3] = 255;
				}
		}

		/// <summary>Unity uploads the pixels to the graphics card here; there is none.</summary>
		public void Apply () { }

		/// <summary>The pixels as a PNG file: 8-bit RGBA, top row first, no filtering.</summary>
		public byte[] EncodeToPNG ()
		{
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			PutUInt (header, 0, (uint)width);
			PutUInt (header, 4, (uint)height);
			header[8] = 8;  // bit depth
			header[9] = 6;  // colour type: RGBA
			WriteChunk (png, "IHDR", header);
			MemoryStream packed = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (packed, CompressionLevel.Optimal, true)) {
				int stride = width * 4;
				for (int row = height - 1; row >= 0; row--) {
					z.WriteByte (0);
					z.Write (pixels, row * stride, stride);
				}
			}
			WriteChunk (png, "IDAT", packed.ToArray ());
			WriteChunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static void PutUInt (byte[] buffer, int at, uint value)
		{
			buffer[at] = (byte)(value >> 24);
			buffer[at + 1] = (byte)(value >> 16);
			buffer[at + 2] = (byte)(value >> 8);
			buffer[at + 3] = (byte)value;
		}

		static void WriteChunk (Stream output, string type, byte[] data)
		{
			byte[] head = new byte[8];
			PutUInt (head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			output.Write (head, 0, 8);
			output.Write (data, 0, data.Length);
			System.IO.Hashing.Crc32 crc = new System.IO.Hashing.Crc32 ();
			crc.Append (new ReadOnlySpan<byte> (head, 4, 4));
			crc.Append (data);
			byte[] tail = new byte[4];
			PutUInt (tail, 0, crc.GetCurrentHashAsUInt32 ());
			output.Write (tail, 0, 4);
		}
	}
}

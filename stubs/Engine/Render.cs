// Stand-in for the engine's cameras, renderers, text meshes, animator, audio, immediate GUI and
// device calls. There is no device here: they keep state only, for the game and the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera[] allCameras { get { return Host.All<Camera>().Where(c => c.enabled).ToArray(); } }
		float HalfHeight(float depth) { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth; }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(d.z);
			return new Vector3((d.x / (h * aspect) + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height, d.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * h * aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * d;
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
		}
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			fieldOfView = ((Camera)source).fieldOfView;
		}
	}

	public class Material
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetVector(string name, Vector4 value) { values[name] = value; }
		internal Material Copy()
		{
			Material m = new Material();
			m.colors = new Dictionary<string, Color>(colors);
			m.values = new Dictionary<string, object>(values);
			return m;
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	public class Sprite : Object
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			Renderer r = (Renderer)source;
			enabled = r.enabled;
			ownMaterial = r.ownMaterial == null ? null : r.ownMaterial.Copy();
			sortingLayerName = r.sortingLayerName;
			sortingOrder = r.sortingOrder;
		}
	}

	public class MeshRenderer : Renderer
	{
		// A text mesh's box grows with its text: the longest line's characters and the line count, times the character size.
		public override Bounds bounds
		{
			get
			{
				TextMesh mesh = GetComponent<TextMesh>();
				if (mesh == null) return base.bounds;
				string[] lines = (mesh.text ?? "").Split('\n');
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(lines.Max(l => l.Length) * mesh.characterSize * scale.x, lines.Length * mesh.characterSize * scale.y, 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public override Bounds bounds
		{
			get
			{
				Vector2 size = sprite == null ? Vector2.zero : sprite.size;
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, 0));
			}
		}
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			sprite = ((SpriteRenderer)source).sprite;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
		public Font font;
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			TextMesh t = (TextMesh)source;
			text = t.text;
			characterSize = t.characterSize;
			font = t.font;
		}
	}

	public static class Graphics
	{
		/// <summary>
		/// Does nothing here, unlike Unity, which draws source into destination through the
		/// material.
		/// </summary>
		public static void Blit(RenderTexture source, RenderTexture destination, Material material) { }
	}

	public static class GUI
	{
		/// <summary>
		/// Records a line in Host.drawingTextures and Host.drawingLabels instead of drawing; Unity
		/// draws on screen.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { Host.drawingTextures.Add(image.name + " " + position); }
		public static void Label(Rect position, string text) { Host.drawingLabels.Add(text); }
		// True when "Fire1" is released inside the rect; GUI rects count y from the top.
		public static bool Button(Rect position, string text)
		{
			return Input.GetButtonUp("Fire1") && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public struct AnimatorStateInfo
	{
		internal string fullName;
		public float normalizedTime;
		public int nameHash { get { return fullName == null ? 0 : Animator.StringToHash(fullName); } }
		public bool IsName(string name) { return fullName != null && (fullName == name || fullName == "Base Layer." + name); }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Every transition takes this fixed time here; in Unity the controller sets each
		/// transition's duration.
		/// </summary>
		public const float TransitionTime = 0.1f;
		/// <summary>Set by the host: the state it starts in, where each trigger leads, and where a state leads on by itself (after its time).</summary>
		public string defaultState = "Idle";
		public Dictionary<string, string> triggers = new Dictionary<string, string>();
		public Dictionary<string, KeyValuePair<string, float>> autoTransitions = new Dictionary<string, KeyValuePair<string, float>>();
		public float speed = 1;
		string current, next;
		float stateTime, transitionTime;

		static string Full(string state) { return state.StartsWith("Base Layer.") ? state : "Base Layer." + state; }
		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}
		string Current { get { return current ?? (current = Full(defaultState)); } }

		public void SetTrigger(string trigger)
		{
			string target;
			if (!triggers.TryGetValue(trigger, out target)) return;
			if (next != null) { current = next; stateTime = 0; }
			next = Full(target);
			transitionTime = 0;
		}
		/// <summary>
		/// The layer argument is ignored; this stub has one layer.
		/// </summary>
		public void Play(string state, int layer, float normalizedTime)
		{
			current = Full(state);
			next = null;
			stateTime = normalizedTime;
		}
		public bool IsInTransition(int layer) { return next != null; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { fullName = Current, normalizedTime = stateTime }; }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { return new AnimatorStateInfo { fullName = next }; }

		internal void Step(float dt)
		{
			if (next != null)
			{
				transitionTime += dt;
				if (transitionTime >= TransitionTime) { current = next; next = null; stateTime = 0; }
				return;
			}
			stateTime += dt * speed;
			KeyValuePair<string, float> auto;
			if (autoTransitions.TryGetValue(Current.Substring(11), out auto) && stateTime >= auto.Value)
			{
				next = Full(auto.Key);
				transitionTime = 0;
			}
		}
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			Animator a = (Animator)source;
			defaultState = a.defaultState;
			triggers = a.triggers;
			autoTransitions = a.autoTransitions;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		float playedTime;
		public void Play() { isPlaying = clip != null; playedTime = 0; }
		public void Stop() { isPlaying = false; }
		// A one-shot ends after its clip's length.
		internal void Step(float dt)
		{
			if (!isPlaying || loop) return;
			playedTime += dt;
			if (playedTime >= clip.length) isPlaying = false;
		}
	}

	public static class Handheld
	{
		public static void StartActivityIndicator() { Ask("Handheld.StartActivityIndicator"); }
		public static void StopActivityIndicator() { Ask("Handheld.StopActivityIndicator"); }
		public static void PlayFullScreenMovie(string path) { Ask("Handheld.PlayFullScreenMovie " + path); }
		/// <summary>
		/// Device calls only log and record their text in Host.requests here, where Unity acts on
		/// the device.
		/// </summary>
		internal static void Ask(string what)
		{
			Host.requests.Add(what);
			Debug.Log(what);
		}
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode)
		{
			// The hotspot and mode are ignored; only the texture name is recorded.
			Handheld.Ask("Cursor.SetCursor " + (texture == null ? "default" : texture.name));
		}
	}

	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

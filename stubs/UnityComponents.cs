// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.SocialPlatforms): colliders and Raycast, the Animator, audio, and rendering
// placeholders that hold their values and draw nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public abstract class Collider : Component
	{
		/// <summary>How far along the ray it is met, or a negative number.</summary>
		internal abstract float Intersect(Ray ray);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Intersect(Ray ray)
		{
			Vector3 fromCentre = ray.origin - transform.position;
			float b = Vector3.Dot(fromCentre, ray.direction);
			float disc = b * b - Vector3.Dot(fromCentre, fromCentre) + radius * radius;
			return disc < 0 ? -1 : -b - MathF.Sqrt(disc);
		}
	}

	/// <summary>A capsule of the given height and radius along its transform's up.</summary>
	public class CapsuleCollider : Collider
	{
		public float height = 2;
		public float radius = 0.5f;

		internal override float Intersect(Ray ray)
		{
			Vector3 axis = transform.up * Math.Max(height - 2 * radius, 0);
			Vector3 w = ray.origin - (transform.position - axis / 2);
			Vector3 d = ray.direction;
			float de = Vector3.Dot(d, axis), ee = Vector3.Dot(axis, axis), wd = Vector3.Dot(w, d), we = Vector3.Dot(w, axis);
			float t = ee - de * de > 1e-6f ? Math.Clamp((we - wd * de) / (ee - de * de), 0, 1) : 0;
			float s = Math.Max(0, t * de - wd);
			t = ee > 0 ? Math.Clamp((we + s * de) / ee, 0, 1) : 0;
			float distance = (w + d * s - axis * t).magnitude;
			return distance > radius ? -1 : s - MathF.Sqrt(radius * radius - distance * distance);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest live collider that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			foreach (Collider c in EngineHost.Live<Collider>())
			{
				float distance = c.Intersect(ray);
				if (distance >= 0 && distance <= maxDistance && (hitInfo.collider is null || distance < hitInfo.distance))
				{
					hitInfo = new RaycastHit { collider = c, distance = distance };
				}
			}
			return hitInfo.collider is not null;
		}
	}

	/// <summary>
	/// What Unity keeps in an animator controller, handed to the Animator by the scene: a clip that a
	/// trigger or an int parameter's value starts, its length, a float parameter that speeds it up,
	/// a tag, and animation events (methods called by name) at times into it.
	/// </summary>
	public class AnimatorClip
	{
		public string name, trigger, intParameter, speedParameter, tag;
		public int intValue;
		public float length = 1;
		public List<(float time, string method)> events = new List<(float, string)>();
	}

	public struct AnimatorStateInfo
	{
		private readonly string tag;

		internal AnimatorStateInfo(string tag) => this.tag = tag;

		public bool IsTag(string tag) => tag == this.tag;
	}

	public class Animator : Behaviour
	{
		public List<AnimatorClip> clips = new List<AnimatorClip>();
		private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		private AnimatorClip current;
		private float clipTime;
		private int nextEvent;

		/// <summary>
		/// string.GetHashCode is randomized per process in modern .NET. Unlike Unity's fixed
		/// StringToHash, hashes here differ between runs, though they agree within one run.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();

		public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
		public void SetBool(int id, bool value) => parameters[id] = value;
		public bool GetBool(int id) => parameters.TryGetValue(id, out object v) && (bool)v;
		public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;

		public void SetInteger(string name, int value)
		{
			parameters[StringToHash(name)] = value;
			Play(clips.Find(c => c.intParameter == name && c.intValue == value));
		}

		public void SetTrigger(string name) => Play(clips.Find(c => c.trigger == name));

		/// <summary>
		/// layerIndex is ignored. The tag comes from the one clip playing, or is null.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(current?.tag);

		// A clip that starts replaces the one playing; events of that one not yet fired are dropped.
		private void Play(AnimatorClip clip)
		{
			if (clip != null)
			{
				current = clip;
				clipTime = 0;
				nextEvent = 0;
			}
		}

		private void Update()
		{
			AnimatorClip clip = current;
			if (clip == null)
			{
				return;
			}
			float speed = clip.speedParameter != null && parameters.TryGetValue(StringToHash(clip.speedParameter), out object s) ? (float)s : 1;
			clipTime += Time.deltaTime * speed;
			while (current == clip && nextEvent < clip.events.Count && clip.events[nextEvent].time <= clipTime)
			{
				string method = clip.events[nextEvent++].method;
				foreach (Component c in gameObject.components.ToList())
				{
					EngineHost.Call(c, method);
				}
			}
			if (current == clip && clipTime >= clip.length)
			{
				current = null;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>
		/// channels and stream are ignored and no samples are held. Unlike Unity, only the name and
		/// the length are kept.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>Plays its clip: isPlaying from Play until the clip's length has passed, or always while loop is set.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		private float playedTime;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			playedTime = 0;
		}

		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;

		private void Update()
		{
			playedTime += Time.deltaTime;
			if (isPlaying && !loop && (clip == null || playedTime >= clip.length))
			{
				isPlaying = false;
			}
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			properties = new Dictionary<string, object>(source.properties);
		}

		public void SetColor(string propertyName, Color value) => properties[propertyName] = value;
		public Color GetColor(string propertyName) => properties.TryGetValue(propertyName, out object v) ? (Color)v : default;
		public void SetTexture(string propertyName, Texture value) => properties[propertyName] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		private bool instanced;

		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!instanced && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
				}
				instanced = true;
				return sharedMaterial;
			}
		}

		public Material[] materials => new[] { material };
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public static class RenderSettings
	{
		public static float ambientIntensity = 1;
		public static Material skybox;
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
		/// <summary>
		/// Unlike Unity, Clear, Simulate and Play do nothing, and no particles exist.
		/// </summary>
		public void Clear() { }
		public void Simulate(float t) { }
		public void Play() { }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active?.ReportScore(score, board, callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active?.ReportProgress(achievementID, progress, callback);
		public static void LoadAchievements(Action<IAchievement[]> callback) => Active?.LoadAchievements(callback);
		public static void ShowAchievementsUI() => Active?.ShowAchievementsUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }
		bool completed { get; }
	}

	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Material material;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The host loads the scene after this frame.</summary>
		public static void LoadSceneAsync(string sceneName) => EngineHost.pendingScene = sceneName;
	}
}

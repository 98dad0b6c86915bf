// Stand-in for the Unity engine: one scene, which PlayerLoop.Step(n) plays n frames of. The camera
// looks down the y axis, screen right along +x, up along +z; raycasts hit level planes.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine;

public class Object {
	internal static List<GameObject> scene = new();

	/// <summary>
	/// Ignores rotation, which Unity applies to the copy.
	/// </summary>
	public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
		var copy = new GameObject { layer = original.layer, activeSelf = false };
		copy.components = original.components.Select(c => c.Clone(copy)).ToList();
		foreach (var c in copy.components)
			foreach (var f in c.GetType().GetFields())
				if (f.GetValue(c) is Component v && v.gameObject == original) f.SetValue(c, copy.components[original.components.IndexOf(v)]);
		(copy.transform = (Transform)copy.components[0]).position = position;
		copy.SetActive(original.activeSelf);
		return copy;
	}

	/// <summary>
	/// Removes the object at once; Unity destroys it after the current frame's updates.
	/// </summary>
	public static void Destroy(GameObject obj) => scene.Remove(obj);
}

public class GameObject : Object {
	internal List<Component> components = new();
	public bool activeSelf = true;
	public int layer;
	public Transform transform;

	public GameObject() {
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		if (activeSelf) Enable(c);
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	/// <summary>
	/// Deactivating calls no OnDisable, unlike Unity.
	/// </summary>
	public void SetActive(bool value) {
		if (value && !activeSelf) components.ForEach(Enable);
		activeSelf = value;
	}

	static void Enable(Component c) {
		if (!c.awake) c.Call("Awake");
		c.awake = true;
		c.Call("OnEnable");
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool awake, started;
	internal Dictionary<IEnumerator, float> routines = new();
	public Transform transform => gameObject.transform;

	internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

	internal void Run(object routine) {
		if (routine is not IEnumerator e) return;
		if (e.MoveNext()) routines[e] = Time.time + (e.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
		else routines.Remove(e);
	}

	internal Component Clone(GameObject owner) {
		var c = (Component)MemberwiseClone();
		c.gameObject = owner;
		c.awake = c.started = false;
		c.routines = new();
		return c;
	}
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {
	public void StartCoroutine(string methodName) => Run(Call(methodName));
}

public static class PlayerLoop {
	public static void Step(int frames) {
		while (frames-- > 0) {
			Time.time += Time.deltaTime;
			foreach (var b in Object.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) {
				if (!b.started) b.Run(b.Call("Start"));
				b.started = true;
				b.Call("Update");
				foreach (var e in b.routines.Keys.ToList())
					if (Time.time >= b.routines[e]) b.Run(e);
			}
		}
	}
}

public class Transform : Component, IEnumerable {
	public Vector3 position, localScale = Vector3.one, eulerAngles;
	/// <summary>
	/// Parent only groups children for enumeration; unlike Unity, moving it does not move them.
	/// </summary>
	Transform parent;

	public IEnumerator GetEnumerator() => Object.scene.Select(o => o.transform).Where(t => t.parent == this).GetEnumerator();
	public void SetParent(Transform parent) => this.parent = parent;
	/// <summary>
	/// Adds to eulerAngles and ignores relativeTo; Unity composes the rotation.
	/// </summary>
	public void Rotate(Vector3 axis, float angle, Space relativeTo) => eulerAngles += axis * angle;
}

public class Camera : Behaviour {
	public static Camera main;
	public bool orthographic;
	public float orthographicSize = 5, fieldOfView = 60;

	/// <summary>
	/// The last camera built becomes main, whereas Unity picks an enabled camera tagged MainCamera.
	/// </summary>
	public Camera() => main = this;

	public Vector3 ViewportToWorldPoint(Vector3 v) {
		var half = orthographic ? orthographicSize : v.z * MathF.Tan(fieldOfView * MathF.PI / 360);
		return transform.position + new Vector3((2 * v.x - 1) * half * Screen.width / Screen.height, -v.z, (2 * v.y - 1) * half);
	}

	public Ray ScreenPointToRay(Vector3 pixel) {
		var viewport = new Vector3(pixel.x / Screen.width, pixel.y / Screen.height);
		var near = ViewportToWorldPoint(viewport);
		viewport.z = 1;
		return new(near, ViewportToWorldPoint(viewport) + near * -1);
	}
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
		hit = default;
		var nearest = maxDistance;
		foreach (var o in Object.scene.Where(o => (layerMask & 1 << o.layer) != 0)) {
			var distance = (o.transform.position.y - ray.origin.y) / ray.direction.y;
			if (distance >= 0 && distance < nearest) hit.point = ray.origin + ray.direction * (nearest = distance);
		}
		return nearest < maxDistance;
	}
}

public static class LayerMask {
	public static int NameToLayer(string layerName) => File.ReadLines(AppContext.BaseDirectory + "ProjectSettings/TagManager.asset")
		.SkipWhile(l => l.Trim() != "layers:").Skip(1).Select(l => l.Trim(' ', '-')).ToList().IndexOf(layerName);
}

/// <summary>
/// Reads the whole answer in the constructor and ignores the form; Unity's WWW downloads over later
/// frames and posts a given form.
/// </summary>
public class WWW(string url, WWWForm form = null) {
	byte[] bytes = Web.Get(url);
	public string text => Encoding.UTF8.GetString(bytes ?? []);
	public string error => bytes == null ? "No answer from " + url : null;
	public int bytesDownloaded => bytes?.Length ?? 0;
	public Texture2D texture => new() { width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)) };
}

public class WWWForm { public void AddField(string fieldName, string value) { } }

public class WaitForSeconds(float seconds) { public float seconds = seconds; }

public struct Vector3(float x, float y, float z = 0) {
	public static readonly Vector3 zero = new(0, 0), one = new(1, 1, 1), forward = new(0, 0, 1);
	public float x = x, y = y, z = z;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

/// <summary>
/// Direction is kept as given, not normalized as in Unity, so Raycast distances count in multiples
/// of it.
/// </summary>
public record struct Ray(Vector3 origin, Vector3 direction);
public struct RaycastHit { public Vector3 point; }
public record struct Vector2(float x, float y);
public record struct Rect(float x, float y, float width, float height);
/// <summary>
/// identity is the all-zero default here, not Unity's (0, 0, 0, 1).
/// </summary>
public struct Quaternion { public static Quaternion identity; }
public struct Color { public static Color cyan, red; }
public enum Space { World }

public static class Mathf {
	public const float Infinity = float.PositiveInfinity;
	public static float Abs(float f) => Math.Abs(f);
}

public static class Screen {
	public static int width = 800, height = 480;
}

public static class Time {
	public static float time, deltaTime = 1 / 60f;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
	public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
}

public static class Application {
	public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}

public class Texture2D { public int width, height; }

public class Sprite {
	public Texture2D texture;
	public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new() { texture = texture };
}

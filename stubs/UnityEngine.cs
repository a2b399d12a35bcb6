// Stand-in for the Unity engine: only the members the game's scripts call, and RunFrame, which
// plays one frame of the engine's loop. It loads no scenes and keeps no scene objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;

		public GameObject(string name){
			this.name = name;
		}

		/// <summary>
		/// Creates the component on this object and calls its Awake, as Unity does.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour{
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null){
				awake.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			return component;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;

		private static List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>
		/// Runs this behaviour's method of that name at once up to its first yield, then once each frame
		/// until it ends. One that yields a WWW waits until its download is done, as in Unity.
		/// </summary>
		public void StartCoroutine(string methodName){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			IEnumerator routine = (IEnumerator)method.Invoke(this, null);
			if (Step(routine)){
				coroutines.Add(routine);
			}
		}

		/// <summary>
		/// One frame: sets Time.deltaTime and resumes once every running coroutine not waiting on a WWW. Those started during
		/// this frame wait for the next.
		/// </summary>
		public static void RunFrame(float deltaTime){
			Time.deltaTime = deltaTime;
			foreach (IEnumerator routine in coroutines.ToArray()){
				WWW download = routine.Current as WWW;
				if (download != null && !download.isDone){
					continue;
				}
				if (!Step(routine)){
					coroutines.Remove(routine);
				}
			}
		}

		/// <summary>
		/// An exception is logged and ends the coroutine, as in Unity.
		/// </summary>
		private static bool Step(IEnumerator routine){
			try {
				return routine.MoveNext();
			} catch (Exception e){
				Debug.Log(e);
				return false;
			}
		}

		public static void print(object message){
			Debug.Log(message);
		}

		public static void DontDestroyOnLoad(GameObject target){
		}

		public static void Destroy(GameObject target){
		}
	}

	public static class Debug
	{
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// An HTTP GET of url. HttpClient honours HTTP_PROXY, the setting that points a fixed URL at this machine.
	/// </summary>
	public class WWW
	{
		private readonly Task download;
		private string body;
		private string failure;

		public WWW(string url){
			download = Get(url);
		}

		private async Task Get(string url){
			try {
				using (HttpClient client = new HttpClient())
				using (HttpResponseMessage answer = await client.GetAsync(url)){
					body = await answer.Content.ReadAsStringAsync();
					if (!answer.IsSuccessStatusCode){
						failure = (int)answer.StatusCode + " " + answer.ReasonPhrase;
					}
				}
			} catch (Exception e){
				body = string.Empty;
				failure = e.Message;
			}
		}

		public bool isDone { get { return download.IsCompleted; } }

		public string text {
			get {
				if (!isDone){
					throw new InvalidOperationException("WWW is not ready downloading yet");
				}
				return body;
			}
		}

		public string error { get { return failure; } }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index){
			loadedLevel = index;
			Debug.Log("Loaded level " + index);
		}
	}
}

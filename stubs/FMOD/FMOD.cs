// Stand-in for FMOD Studio (audio): events, parameters, cues and buses keep their state (started, stopped, values, fader levels); no sound is played.
using System.Collections.Generic;
using UnityEngine;

namespace FMOD
{
	public enum RESULT
	{
		OK,
		ERR_INVALID_HANDLE,
	}

	public struct VECTOR
	{
		internal float x;
		internal float y;
		public float z;
	}
}

namespace FMOD.Studio
{
	public enum STOP_MODE
	{
		ALLOWFADEOUT,
	}

	public struct ATTRIBUTES_3D
	{
		public FMOD.VECTOR position;
	}

	/// <summary>A handle on an FMOD object; released handles answer ERR_INVALID_HANDLE.</summary>
	public class HandleBase
	{
		internal bool released;

		public RESULT release()
		{
			released = true;
			return RESULT.OK;
		}
	}

	public class ParameterInstance : HandleBase
	{
		public float value;

		internal ParameterInstance(string name) { }

		public RESULT setValue(float value)
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			this.value = value;
			return RESULT.OK;
		}
	}

	public class CueInstance : HandleBase
	{
		internal CueInstance(string name) { }

		public RESULT trigger()
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			return RESULT.OK;
		}
	}

	/// <summary>
	/// One event instance. Parameters and cues are created on first request and kept, so values
	/// set through them can be read back.
	/// </summary>
	public class EventInstance : HandleBase
	{
		public string path;
		public bool isPlaying;
		public STOP_MODE lastStopMode;
		public readonly Dictionary<string, ParameterInstance> parameters = new Dictionary<string, ParameterInstance>();
		readonly Dictionary<string, CueInstance> cues = new Dictionary<string, CueInstance>();

		internal EventInstance(string path) { this.path = path; }

		public RESULT start()
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			isPlaying = true;
			return RESULT.OK;
		}

		public RESULT stop(STOP_MODE mode)
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			isPlaying = false;
			lastStopMode = mode;
			return RESULT.OK;
		}

		public RESULT setTimelinePosition(int position)
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			return RESULT.OK;
		}

		public RESULT set3DAttributes(ATTRIBUTES_3D attributes)
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			return RESULT.OK;
		}

		public RESULT getParameter(string name, out ParameterInstance instance)
		{
			instance = null;
			if (released) return RESULT.ERR_INVALID_HANDLE;
			if (!parameters.TryGetValue(name, out instance))
			{
				instance = new ParameterInstance(name);
				parameters[name] = instance;
			}
			return RESULT.OK;
		}

		public RESULT getCue(string name, out CueInstance instance)
		{
			instance = null;
			if (released) return RESULT.ERR_INVALID_HANDLE;
			if (!cues.TryGetValue(name, out instance))
			{
				instance = new CueInstance(name);
				cues[name] = instance;
			}
			return RESULT.OK;
		}
	}

	public class Bus : HandleBase
	{
		public float faderLevel = 1f;

		internal Bus(string path) { }

		public RESULT setFaderLevel(float volume)
		{
			if (released) return RESULT.ERR_INVALID_HANDLE;
			faderLevel = volume;
			return RESULT.OK;
		}
	}

	/// <summary>The studio system: buses are created on first request and kept by path.</summary>
	public class System : HandleBase
	{
		public readonly Dictionary<string, Bus> buses = new Dictionary<string, Bus>();

		public RESULT getBus(string path, out Bus bus)
		{
			if (!buses.TryGetValue(path, out bus))
			{
				bus = new Bus(path);
				buses[path] = bus;
			}
			return RESULT.OK;
		}

		public RESULT setListenerAttributes(ATTRIBUTES_3D attributes)
		{
			return RESULT.OK;
		}
	}

	public static class UnityUtil
	{
		/// <summary>Nothing native to load: the stand-in is always ready.</summary>
		public static bool ForceLoadLowLevelBinary() { return true; }

		public static ATTRIBUTES_3D to3DAttributes(GameObject go, Rigidbody rigidbody = null)
		{
			ATTRIBUTES_3D attributes = new ATTRIBUTES_3D();
			attributes.position = toFMODVector(go.transform.position);
			return attributes;
		}

		private static FMOD.VECTOR toFMODVector(Vector3 v)
		{
			FMOD.VECTOR result;
			result.x = v.x;
			result.y = v.y;
			result.z = v.z;
			return result;
		}
	}
}

// Stand-in for InControl (a device): one input device at rest, nothing pressed, no sticks moved, no pads attached.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace InControl
{
	/// <summary>A button or trigger; at rest it was never pressed.</summary>
	public class InputControl
	{
		public bool WasPressed { get { return false; } }
	}

	/// <summary>One direction of a stick or pad; at rest it is not held.</summary>
	public class OneAxisInputControl
	{
		public bool IsPressed { get { return false; } }
	}

	/// <summary>A stick or pad; at rest its vector is zero and never changes.</summary>
	public class TwoAxisInputControl
	{
		private readonly OneAxisInputControl up = new OneAxisInputControl();
		private readonly OneAxisInputControl down = new OneAxisInputControl();
		private readonly OneAxisInputControl left = new OneAxisInputControl();
		private readonly OneAxisInputControl right = new OneAxisInputControl();

		public Vector2 Vector { get { return Vector2.zero; } }
		public bool HasChanged { get { return false; } }
		public OneAxisInputControl Up { get { return up; } }
		public OneAxisInputControl Down { get { return down; } }
		public OneAxisInputControl Left { get { return left; } }
		public OneAxisInputControl Right { get { return right; } }
	}

	public class InputDevice
	{
		/// <summary>The device InputManager answers with: every control present and at rest.</summary>
		internal static readonly InputDevice Null = new InputDevice();

		private readonly InputControl action1 = new InputControl(), action2 = new InputControl(),
			action3 = new InputControl(), action4 = new InputControl(), anyButton = new InputControl(),
			leftBumper = new InputControl(), rightBumper = new InputControl(),
			leftTrigger = new InputControl(), rightTrigger = new InputControl();
		private readonly TwoAxisInputControl direction = new TwoAxisInputControl(), dPad = new TwoAxisInputControl(),
			leftStick = new TwoAxisInputControl(), rightStick = new TwoAxisInputControl();

		public InputControl Action1 { get { return action1; } }
		public InputControl Action2 { get { return action2; } }
		public InputControl Action3 { get { return action3; } }
		public InputControl Action4 { get { return action4; } }
		public InputControl AnyButton { get { return anyButton; } }
		public InputControl LeftBumper { get { return leftBumper; } }
		public InputControl RightBumper { get { return rightBumper; } }
		public InputControl LeftTrigger { get { return leftTrigger; } }
		public InputControl RightTrigger { get { return rightTrigger; } }
		public TwoAxisInputControl Direction { get { return direction; } }
		public TwoAxisInputControl DPad { get { return dPad; } }
		public TwoAxisInputControl LeftStick { get { return leftStick; } }
		public TwoAxisInputControl RightStick { get { return rightStick; } }
		public bool MenuWasPressed { get { return false; } }
	}

	/// <summary>No pads are attached (Devices is empty); ActiveDevice is the resting device, never null.
	/// The events may be subscribed to and are never raised.</summary>
	public static class InputManager
	{
		private static readonly ReadOnlyCollection<InputDevice> devices = new ReadOnlyCollection<InputDevice>(new List<InputDevice>());

		public static event Action OnSetup;
		public static event Action<InputDevice> OnDeviceAttached;
		public static event Action<InputDevice> OnDeviceDetached;

		public static InputDevice ActiveDevice { get { return InputDevice.Null; } }

		public static ReadOnlyCollection<InputDevice> Devices { get { return devices; } }
	}
}

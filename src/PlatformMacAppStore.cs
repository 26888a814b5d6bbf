/*
 * Base engine behaviour, used unchanged for Mac App Store builds.
 */
using UnityEngine;

public class PlatformMacAppStore : PlatformEngine
{
	public PlatformMacAppStore () : base()
	{
	}
}

using UnityEngine;
#if UNITY_IOS
#endif

public class PlatformIOS : PlatformEngine
{
	
	public PlatformIOS () : base()
	{
	}
}

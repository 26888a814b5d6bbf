/*
 * This button declares no members of its own, so all its behaviour comes from ButtonBump.
 */
using UnityEngine;

public class BtnLaunchGame : ButtonBump
{
}

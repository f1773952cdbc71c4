// Stand-in for 2D Toolkit's UI: buttons (clicked through the player stand-in), text meshes,
// camera anchors and static sprite batchers.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnClick;
	/// <summary>The inspector wiring: the object and method that a click also sends to.</summary>
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	public void SimulateClick()
	{
		if (OnClick != null) OnClick();
		if (sendMessageTarget != null && SendMessageOnClickMethodName != "") sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string shown = "";
	public string text { get { return shown; } set { shown = value; } }
}

public class tk2dCameraAnchor : MonoBehaviour { }

public class tk2dStaticSpriteBatcher : MonoBehaviour { }

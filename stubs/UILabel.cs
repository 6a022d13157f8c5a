// Stand-in for NGUI's UILabel, a text label: it holds the text, and nothing draws it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

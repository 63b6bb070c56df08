using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Text with links (&lt;a&gt;label&lt;/a&gt;) and sprites (&lt;img&gt;name&lt;/img&gt;) among plain
/// pieces. Refresh lays out one child a piece, each holding a UIText; a link or a sprite also gets
/// a copy of maskModel, the area that catches a click on it.
/// </summary>
public class UIRichText : UIText
{
	public enum RichContentType
	{
		Normal,
		LinkText,
		Image,
	}

	public GameObject maskModel;

	List<GameObject> pieces = new List<GameObject>();

	public void Refresh() {
		foreach (GameObject piece in pieces) {
			Destroy(piece);
		}

		pieces.Clear();

		if (string.IsNullOrEmpty(text)) {
			return;
		}

		int at = 0;

		foreach (Match m in Regex.Matches(text, "<(a|img)>(.*?)</\\1>")) {
			AddPiece(RichContentType.Normal, text.Substring(at, m.Index - at));
			AddPiece(m.Groups[1].Value == "a" ? RichContentType.LinkText : RichContentType.Image, m.Groups[2].Value);
			at = m.Index + m.Length;
		}

		AddPiece(RichContentType.Normal, text.Substring(at));
	}

	void AddPiece(RichContentType type, string piece) {
		if (piece.Length == 0) {
			return;
		}

		GameObject go = new GameObject(type.ToString());
		go.transform.SetParent(transform);
		go.AddComponent<UIText>().text = piece;

		if (type != RichContentType.Normal) {
			Instantiate(maskModel, go.transform);
		}

		pieces.Add(go);
	}
}

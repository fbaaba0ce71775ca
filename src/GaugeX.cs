/*
 * Shows a value as the fill amount of its assigned Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaugeX : MonoBehaviour
{
	[SerializeField]
	private Image image;

	public void Initialize(float value)
	{
		image.fillAmount = value;
	}
}

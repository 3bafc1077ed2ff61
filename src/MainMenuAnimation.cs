/*
 * Hides the main menu with a move-and-fade in real time: enabling shows it at the local origin at
 * full opacity, and DisableMainMenu animates from wherever it sits to EndPosition, then puts it
 * back and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class MainMenuAnimation: MonoBehaviour
{
	[Space(5f)]
	[Header("Position")]
	public Vector3 EndPosition;
	public AnimationCurve PositionCurve;

	[Space(5f)]
	[Header("Opacity")]
	public float StartOpacity;
	public AnimationCurve OpacityCurve;
	public float EndOpacity;
	CanvasGroup MainMenuComponents;
	Vector3 StartPosition;

	[Space(5f)]
	[Header("Effects time")]
	public float EffectsTime = 1f;

	void Awake()
	{
		MainMenuComponents = GetComponent<CanvasGroup>();
	}

	void OnEnable()
	{
		transform.localPosition = new Vector3(0,0,0);
		MainMenuComponents.alpha = 1f;
	}

	public void DisableMainMenu()
	{
		SetupVariables();
		StartCoroutine(DisablingAnimation());
	}

	void SetupVariables()
	{
		StartPosition = transform.localPosition;
		// Opacity jumps to StartOpacity here, even if the menu was showing at alpha 1.
		MainMenuComponents.alpha = StartOpacity;
	}

	IEnumerator DisablingAnimation()
	{
		transform.localPosition = StartPosition;
		MainMenuComponents.alpha = StartOpacity;

		float AnimationTime = 0f;
		float Percentage = 0f;
		float LastTime = Time.realtimeSinceStartup;

		do
		{
			AnimationTime = AnimationTime + (Time.realtimeSinceStartup - LastTime);
			LastTime = Time.realtimeSinceStartup;
			Percentage = Mathf.Clamp01(AnimationTime/EffectsTime);

			var TemporaryPosition = Vector3.Lerp(StartPosition, EndPosition, PositionCurve.Evaluate(Percentage));
			transform.localPosition = TemporaryPosition;

			var TemporaryAlpha = Mathf.Lerp(StartOpacity, EndOpacity, OpacityCurve.Evaluate(Percentage));
			MainMenuComponents.alpha = TemporaryAlpha;

			yield return null;
		}
		while(Percentage < 1f);

		transform.localPosition = EndPosition;
		MainMenuComponents.alpha = EndOpacity;

		// Returning to the start point before deactivating means the end position is never kept;
		// the next OnEnable resets position and alpha in any case.
		transform.localPosition = StartPosition;
		gameObject.SetActive(false);
		yield return null;
	}
}

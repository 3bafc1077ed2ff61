/*
 * Slides and fades a CanvasGroup between two poses in real time: enabling plays start to end, and
 * DisableGameplayUI plays end to start and then deactivates the object. The forward run can also
 * turn on the gameplay objects and the upgrade panel, or deactivate itself; the reverse run hides
 * the upgrade panel first.
 */
using UnityEngine;
using System.Collections;

public class CanvasGroupAnimator: MonoBehaviour
{
	[Space(5f)]
	[Header("Position")]
	public Vector3 StartPosition;
	public Vector3 EndPosition;
	public AnimationCurve PositionCurve;

	[Space(5f)]
	[Header("Opacity")]
	public float StartOpacity;
	public AnimationCurve OpacityCurve;
	public float EndOpacity;
	CanvasGroup GameplayUIComponents;
	public bool ShouldThisActivateGamePlay;
	public GameObject GameplayStuff;
	public GameObject UpgradeScrollPanel;
	public bool ShouldThisGameobjectBeDisabled;


	[Space(5f)]
	[Header("Effects time")]
	public float EffectsTime = 1f;

	void Awake()
	{
		// Cached in Awake, which runs before OnEnable, so the first enable already has the group.
		GameplayUIComponents = GetComponent<CanvasGroup>();
	}

	void OnEnable()
	{
		SetupVariables();
		StartCoroutine(EnablingGameplayUIAnimation());
	}

	public void DisableGameplayUI()
	{
		// Needs the object active, as Unity can't start a coroutine on an inactive object. The
		// start pose set here is replaced at once, since the coroutine runs up to its first yield
		// inside this call.
		SetupVariables();
		StartCoroutine(DisablingGameplayUIAnimation());
	}

	void SetupVariables()
	{
		transform.localPosition = StartPosition;
		GameplayUIComponents.alpha = StartOpacity;
	}

	public void SimplyTurnOffObject()
	{
		gameObject.SetActive(false);
	}

	IEnumerator EnablingGameplayUIAnimation()
	{
		transform.localPosition = StartPosition;
		GameplayUIComponents.alpha = StartOpacity;
		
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
			GameplayUIComponents.alpha = TemporaryAlpha;

			yield return null;
		}
		while(Percentage < 1f);

		transform.localPosition = EndPosition;
		GameplayUIComponents.alpha = EndOpacity;
		
		if(ShouldThisActivateGamePlay)
		{
			// GameplayStuff must be assigned whenever ShouldThisActivateGamePlay is set.
			GameplayStuff.SetActive(true);
		}
		if(UpgradeScrollPanel != null)
		{
			UpgradeScrollPanel.SetActive(true);
		}
		if(ShouldThisGameobjectBeDisabled)
		{
			gameObject.SetActive(false);
		}
		yield return null;
	}


	IEnumerator DisablingGameplayUIAnimation()
	{
		if(UpgradeScrollPanel != null)
		{
			UpgradeScrollPanel.SetActive(false);
		}
		transform.localPosition = EndPosition;
		GameplayUIComponents.alpha = EndOpacity;

		float AnimationTime = 0f;
		float Percentage = 0f;
		float LastTime = Time.realtimeSinceStartup;

		do
		{
			AnimationTime = AnimationTime + (Time.realtimeSinceStartup - LastTime);
			LastTime = Time.realtimeSinceStartup;
			Percentage = Mathf.Clamp01(AnimationTime/EffectsTime);

			// The curves still run 0 to 1; only the endpoints are swapped, so an ease-out curve
			// also eases out here.
			var TemporaryPosition = Vector3.Lerp(EndPosition, StartPosition, PositionCurve.Evaluate(Percentage));
			transform.localPosition = TemporaryPosition;

			var TemporaryAlpha = Mathf.Lerp(EndOpacity, StartOpacity, OpacityCurve.Evaluate(Percentage));
			GameplayUIComponents.alpha = TemporaryAlpha;

			yield return null;
		}
		while(Percentage < 1f);

		transform.localPosition = StartPosition;
		GameplayUIComponents.alpha = StartOpacity;

		// Deactivation here is unconditional, unlike ShouldThisGameobjectBeDisabled in the forward
		// run.
		gameObject.SetActive(false);
		yield return null;
	}
}

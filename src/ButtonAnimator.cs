/*
 * Plays an entrance animation for a UI image and optional label each time the object is enabled:
 * it shows start opacity at the start position, waits Delaytime, then eases position and alpha to
 * the end values over EffectsTime using the two curves. Timing uses real time, so it also plays
 * while Time.timeScale is 0. If a Button is present, the label is white while it is interactable
 * and a fixed darker tint otherwise, and the object can turn itself off when done.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonAnimator: MonoBehaviour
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

	[Space(5f)]
	[Header("Text component")]
	public Text ButtonText;

	Image AnimationSprite;
	Button SomeButton;
	/// <summary>
	/// When true, the object deactivates after finishing, so the next enable replays the animation.
	/// </summary>
	public bool ShouldThisBeDisabledAfterAnimation;

	[Space(5f)]
	[Header("Delay")]
	public float Delaytime = 1f;

	[Space(5f)]
	[Header("Effects time")]
	public float EffectsTime = 1f;

	void OnEnable()
	{
		StartAnimation();
	}

	public void StartAnimation()
	{
		SetupVariables();
		StartCoroutine(EnablingAnimation());
	}

	void SetupVariables()
	{
		if(gameObject.GetComponent<Button>() != null)
		{
			SomeButton = gameObject.GetComponent<Button>();
		}
		AnimationSprite = GetComponent<Image>();

		// Image colour is forced to white; only its alpha is animated.
		AnimationSprite.color = new Color(1,1,1,StartOpacity);

		if(SomeButton != null)
		{
			if(SomeButton.IsInteractable())
			{
				if(ButtonText != null)
				{
					ButtonText.color = new Color(1,1,1,StartOpacity);
				}
			}
			else
			{
				if(ButtonText != null)
				{
					ButtonText.color = new Color(72f/255f,79f/255f,100f/255f,StartOpacity);
				}
			}
		}
	}

	IEnumerator EnablingAnimation()
	{
		transform.localPosition = StartPosition;
		AnimationSprite.color = new Color(1f,1f,1f, StartOpacity);
		
		if(SomeButton != null)
		{
			if(SomeButton.IsInteractable())
			{
				if(ButtonText != null)
				{
					ButtonText.color = new Color(1,1,1,StartOpacity);
				}
			}
			else
			{
				if(ButtonText != null)
				{
					ButtonText.color = new Color(72f/255f,79f/255f,100f/255f,StartOpacity);
				}
			}
		}

		yield return new WaitForSecondsRealtime(Delaytime);

		float AnimationTime = 0f;
		float Percentage = 0f;
		float LastTime = Time.realtimeSinceStartup;

		// The do-while guarantees at least one step, and the loop ends on the frame Percentage
		// reaches 1.
		do
		{
			// Elapsed time is summed from real-time deltas; e.g. EffectsTime 0.5 with 0.25 s
			// passed gives 0.5, which the curves then map.
			AnimationTime = AnimationTime + (Time.realtimeSinceStartup - LastTime);
			LastTime = Time.realtimeSinceStartup;
			Percentage = Mathf.Clamp01(AnimationTime/EffectsTime);

			var TemporaryPosition = Vector3.Lerp(StartPosition, EndPosition, PositionCurve.Evaluate(Percentage));
			transform.localPosition = TemporaryPosition;

			var TemporaryColor = Color.Lerp(new Color(1f,1f,1f, StartOpacity), new Color(1f,1f,1f, EndOpacity), OpacityCurve.Evaluate(Percentage));
			var TemporaryTextColor = new Color(0f,0f,0f,0f);
			if(SomeButton != null)
			{
				if(SomeButton.IsInteractable())
				{
					TemporaryTextColor = Color.Lerp(new Color(1,1,1,StartOpacity), new Color(1,1,1,EndOpacity), OpacityCurve.Evaluate(Percentage));
				}
				else
				{
					TemporaryTextColor = Color.Lerp(new Color(72f/255f,79f/255f,100f/255f,StartOpacity), new Color(72f/255f,79f/255f,100f/255f,EndOpacity), OpacityCurve.Evaluate(Percentage));
				}
			}

			AnimationSprite.color = TemporaryColor;
			if(ButtonText != null)
			{
				ButtonText.color = TemporaryTextColor;
			}

			yield return null;
		}
		while(Percentage < 1f);

		// The end values are set directly, since the curves need not end at exactly 1.
		transform.localPosition = EndPosition;
		AnimationSprite.color = new Color(1f,1f,1f, EndOpacity);

		if(SomeButton != null)
		{
			if(SomeButton.IsInteractable())
			{
				if(ButtonText != null)
				{
					ButtonText.color = new Color(1,1,1,EndOpacity);
				}
			}
			else
			{
				if(ButtonText != null)
				{
					ButtonText.color = new Color(72f/255f,79f/255f,100f/255f,EndOpacity);
				}
			}
		}

		if(ShouldThisBeDisabledAfterAnimation)
		{
			gameObject.SetActive(false);
		}
		yield return null;
	}
}

/*
 * Tappable card: a tap raises the static onTapped event with this card, and SelectToDiscard lifts
 * and greys the card or returns it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCard : MonoBehaviour {

	public static event System.Action<GameCard> onTapped;

	Image img;
	Button btn;
	Interpolate.Position anim;

	void OnEnable()
	{
		// The null check adds the click listener only once, however often the card is re-enabled;
		// enabling also resets the tint to white.
		if(btn == null)
		{
			btn = GetComponent<Button>();
			btn.onClick.AddListener(OnTapped);
		}

		if(img == null)
		{
			img = GetComponent<Image>();
		}

		img.color = Color.white;
	}

	public void OnTapped()
	{
		if(onTapped != null)
		{
			onTapped(this);
		}
	}

	public void SelectToDiscard(bool select)
	{
		// Any running move is stopped first, so the new one starts from the current local
		// position.
		if (anim != null)
		{
			anim.Stop();
		}

		if (select)
		{
			// Targets local y 10, keeping x and setting z to 0; the light grey tint marks the card
			// as chosen.
			anim = new Interpolate.Position(transform, transform.localPosition, new Vector3(transform.localPosition.x,10, 0), 0.1f);
			img.color = new Color(0.85f,0.85f,0.85f,1);
		}
		else
		{
			anim = new Interpolate.Position(transform, transform.localPosition, new Vector3(transform.localPosition.x,0, 0), 0.1f);
			img.color = Color.white;
		}
	}
}

using UnityEngine;
using I2.Loc;

/// <summary>
/// The create-a-game screen for a game backed by a publisher. Each reset draws a new offer: an
/// advance paid when the game is queued, and a penalty charged if the game is cancelled or its
/// reviews or tech level (publisherRequiredPrice) fall short. While open it is also
/// CreateAGamePanelHander.me, so the shared sub-panels fill its WIPGame.
/// </summary>
public class publisherCreateAGamePanelHandler : CreateAGamePanelHander
{
	public static new publisherCreateAGamePanelHandler me;
	public TMPro.TextMeshProUGUI offerText;

	public static new void EngineSelected(int num, string name)
	{
		me.setengine(num, name);
	}

	public override void Reset()
	{
		base.Reset();
		globs = _main.vars();
		// The required level grows with the years played, like contract difficulty.
		int lvl = Mathf.Clamp(Mathf.RoundToInt(Random.Range(1f, globs.day / 336f + 1.5f)), 1, 10);
		WIPGame.isBackedByPublisher = true;
		WIPGame.publisherRequiredPrice = lvl;
		WIPGame.publisherMinRating = Mathf.Round(Random.Range(4f, 7f) * 2f) / 2f;
		WIPGame.publisherMoneyAdvance = Mathf.Round(gamecost[lvl - 1] * Random.Range(1.2f, 2f));
		// Above the advance, so taking the money and cancelling never pays.
		WIPGame.publisherPenalty = Mathf.Round(WIPGame.publisherMoneyAdvance * Random.Range(1f, 1.5f));
		offerText.text = LocalizationManager.GetTermTranslation("Offer") + ": $" + WIPGame.publisherMoneyAdvance.ToString("N0") + "K\n"
			+ LocalizationManager.GetTermTranslation("Penalty") + ": $" + WIPGame.publisherPenalty.ToString("N0") + "K\n"
			+ LocalizationManager.GetTermTranslation("Tech Level") + ": " + lvl + "\n"
			+ LocalizationManager.GetTermTranslation("Average Rating") + ": " + WIPGame.publisherMinRating.ToString("N1");
	}

	protected override void OnEnable()
	{
		me = this;
		base.OnEnable();
	}
}

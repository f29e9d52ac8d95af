using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensOnPadClaimThenMainMenu()
	{
		Play p = new Play("pads 1", "wait 1");
		string screen = p.Do("screen");
		Assert.Contains("ControllerInactive.png", screen);
		Assert.Contains("PressO.png", screen);
		p.Do("press 1 O", "wait 1.5");
		screen = p.Do("screen");
		Assert.Contains("CampaignBtnSelected.png", screen);
		Assert.Contains("MultiplayerBtn.png", screen);
		Assert.Contains("Trial", screen);
	}
}

// The menu sounds that AudioControllerUI plays.
public enum AudioNameUI
{
	MainMenu,
	ButtonPress,
	BackButton,
	Coin,
	BuyProps,
}

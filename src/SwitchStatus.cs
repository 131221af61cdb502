/// <summary>
/// The stage a round is in, from the first cover to its end.
/// </summary>
public enum SwitchStatus {
	Ready, Cover, Switch, Select, Win, Lose
}

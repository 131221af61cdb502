/// <summary>
/// The kinds of round. The saved level keys are "level" and "levelBest" followed by the name.
/// </summary>
public enum GameMode {
	Chase, Advance, Memory, Quiz
}

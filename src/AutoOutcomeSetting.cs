/// <summary>
/// Names two outcome settings, Normal and Inverted, as an enum.
/// </summary>
public enum AutoOutcomeSetting { Normal, Inverted }

/// <summary>
/// The axis that a launcher part moves or turns on.
/// </summary>
public enum Axis { X, Y, Z }

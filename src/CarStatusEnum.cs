/// <summary>
/// What the pedals ask of the car: nothing, speed up (D or the right pedal), or brake and reverse
/// (A or the left pedal).
/// </summary>
public enum CarStatusEnum
{
	None,
	Speedup,
	Brake,
}

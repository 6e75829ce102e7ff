/// <summary>
/// Two states, Walk and Kick, with the values 0 and 1.
/// </summary>
public enum Megatron2AnimationStates
{
    Walk,
    Kick
}

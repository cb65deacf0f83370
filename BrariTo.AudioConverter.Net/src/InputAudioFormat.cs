namespace BrariTo.AudioConverter.Net
{
    /// <summary>
    /// The form in which a converter is given its input.
    /// </summary>
    public enum InputAudioFormat : byte
    {
        Buffer = 1,
    }
}

/*
 * Abstraction for making converters, with one party unless stated otherwise.
 */
namespace BrariTo.AudioConverter.Net
{
    public interface IAudioConverterFactory
    {
        IAudioConverter CreateAudioConverter(byte numberOfParties = 1);
    }
}

/*
 * Keeps one audio converter per party index and owns them: replacing, removing or clearing
 * disposes the converters involved.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTo.AudioConverter.Net;

namespace ReplayClasses
{
    public class AudioConverters
    {
        private readonly Dictionary<uint, IAudioConverter> converters = new Dictionary<uint, IAudioConverter>();

        public void AddForParty(IAudioConverter converter, uint index)
        {
            RemoveForParty(index);
            converters[index] = converter;
        }

        public void RemoveForParty(uint index)
        {
            // GetValue yields null for an unknown index and SafeExecute skips null, so removing an
            // absent party does nothing.
            converters
                .GetValue(index)
                .SafeExecute(converter =>
                {
                    converter.Dispose();
                    converters.Remove(index);
                });
        }

        public IAudioConverter GetDecoderForParty(uint index)
        {
            return converters.GetValue(index);
        }

        public void Clear()
        {
            // ToList snapshots the values before each is disposed.
            converters.Values.ToList().ForEach(x => x.Dispose());
            converters.Clear();
        }
    }
}

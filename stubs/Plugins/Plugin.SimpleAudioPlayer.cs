// Stands in for the Plugin.SimpleAudioPlayer package: there is no speaker, so the player keeps the loaded sound and whether it plays.
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        bool Load(Stream audioStream);
        void Play();
        void Stop();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer Current { get; set; } = new SimpleAudioPlayerImplementation();
    }

    public class SimpleAudioPlayerImplementation : ISimpleAudioPlayer
    {
        byte[] sound;

        public bool IsPlaying { get; private set; }

        public bool Load(Stream audioStream)
        {
            Stop();
            sound = null;
            if (audioStream == null)
                return false;
            using (var copy = new MemoryStream())
            {
                audioStream.CopyTo(copy);
                sound = copy.ToArray();
            }
            return sound.Length > 0;
        }

        public void Play() => IsPlaying = sound != null && sound.Length > 0;

        public void Stop() => IsPlaying = false;
    }
}

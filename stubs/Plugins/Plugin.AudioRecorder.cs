// Stands in for the Plugin.AudioRecorder package: there is no microphone, so a recording is a WAV file of silence as long as the recording ran.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.AudioRecorder
{
    public class AudioRecorderService
    {
        const int SampleRate = 16000;

        TaskCompletionSource<string> recording;
        DateTime startedAt;
        string audioFilePath;

        /// <summary>
        /// Neither StopRecordingOnSilence nor AudioSilenceTimeout is read in this stub. The package
        /// ends a recording after that much silence, but here a recording ends only on
        /// StopRecording or, when StopRecordingAfterTimeout is set, after TotalAudioTimeout.
        /// </summary>
        public bool StopRecordingOnSilence { get; set; } = true;
        public bool StopRecordingAfterTimeout { get; set; } = true;
        public TimeSpan TotalAudioTimeout { get; set; } = TimeSpan.FromSeconds(30);
        public TimeSpan AudioSilenceTimeout { get; set; } = TimeSpan.FromSeconds(2);
        public string FilePath { get; set; }
        public bool IsRecording => recording != null;

        public event EventHandler<string> AudioInputReceived;

        public string GetAudioFilePath() => audioFilePath;

        public Task<Task<string>> StartRecording()
        {
            if (IsRecording)
                throw new InvalidOperationException("The recorder is already recording.");
            var current = recording = new TaskCompletionSource<string>();
            startedAt = DateTime.UtcNow;
            audioFilePath = null;
            if (StopRecordingAfterTimeout)
                Task.Delay(TotalAudioTimeout).ContinueWith(_ => Finish(current, true));
            return Task.FromResult(current.Task);
        }

        public Task StopRecording(bool continueProcessing = true)
        {
            var current = recording;
            if (current != null)
                Finish(current, continueProcessing);
            return Task.CompletedTask;
        }

        void Finish(TaskCompletionSource<string> current, bool continueProcessing)
        {
            if (Interlocked.CompareExchange(ref recording, null, current) != current)
                return;
            var path = FilePath ?? Path.Combine(Path.GetTempPath(), "ARS_recording.wav");
            WriteSilence(path, DateTime.UtcNow - startedAt);
            audioFilePath = path;
            if (continueProcessing)
                AudioInputReceived?.Invoke(this, path);
            current.TrySetResult(path);
        }

        static void WriteSilence(string path, TimeSpan length)
        {
            var dataSize = (int)(length.TotalSeconds * SampleRate) * 2;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + dataSize);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(SampleRate);
                writer.Write(SampleRate * 2);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(dataSize);
                writer.Write(new byte[dataSize]);
            }
        }
    }
}

// A replacement of the WavUtility script that the game bundles (a WAV file as an AudioClip). The
// one WAV decoder of stubs/: reading the format is handed to NAudio.Core.
using System.IO;
using NAudio.Wave;
using UnityEngine;

public static class WavUtility
{
    public static AudioClip ToAudioClip(string filePath)
    {
        using (var stream = File.OpenRead(filePath))
            return ToAudioClip(stream, Path.GetFileNameWithoutExtension(filePath));
    }

    internal static AudioClip ToAudioClip(Stream stream, string name)
    {
        using (var reader = new WaveFileReader(stream))
        {
            return new AudioClip
            {
                name = name,
                channels = reader.WaveFormat.Channels,
                frequency = reader.WaveFormat.SampleRate,
                samples = (int)reader.SampleCount,
            };
        }
    }
}

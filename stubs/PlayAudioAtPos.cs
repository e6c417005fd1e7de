// Stand-in for the audio asset's PlayAudioAtPos: hands the clip on to AudioSource.PlayClipAtPoint.
using UnityEngine;

public static class PlayAudioAtPos
{
    public static void PlayClipAt(AudioClip clip, Vector3 position, float volume, float spatialBlend, float pitch, float minDistance, float maxDistance)
    {
        AudioSource.PlayClipAtPoint(clip, position, volume);
    }
}

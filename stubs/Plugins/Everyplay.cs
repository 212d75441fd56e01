// Stand-in for the Everyplay plugin (gameplay video recording and sharing).
// There is no video here: the stand-in recorder is always supported and ready, keeps whether it
// is recording and the metadata set for the clip, and prints what the sharing dialog would show.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
    public delegate void ReadyForRecordingDelegate(bool enabled);

    static ReadyForRecordingDelegate readyForRecording;
    static bool recording;
    static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

    /// <summary>
    /// Raised when the recorder becomes ready. The stand-in recorder is ready from the start, so a
    /// handler is told "true" as soon as it is added.
    /// </summary>
    public static event ReadyForRecordingDelegate ReadyForRecording
    {
        add
        {
            readyForRecording += value;
            if (value != null)
            {
                value(true);
            }
        }
        remove
        {
            readyForRecording -= value;
        }
    }

    public static bool IsSupported()
    {
        return true;
    }

    public static bool IsRecordingSupported()
    {
        return true;
    }

    public static bool IsRecording()
    {
        return recording;
    }

    /// <summary>Starts a new clip; metadata of the previous clip is dropped.</summary>
    public static void StartRecording()
    {
        if (recording)
        {
            return;
        }
        recording = true;
        metadata.Clear();
        Debug.Log("Everyplay: recording started");
    }

    public static void StopRecording()
    {
        if (!recording)
        {
            return;
        }
        recording = false;
        Debug.Log("Everyplay: recording stopped");
    }

    /// <summary>Sets one metadata value (such as a caption) of the current or last clip.</summary>
    public static void SetMetadata(string key, object val)
    {
        metadata[key] = val;
    }

    public static void ShowSharingModal()
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, object> pair in metadata)
        {
            parts.Add(pair.Key + "=" + pair.Value);
        }
        Debug.Log("Everyplay: sharing dialog for the last clip (" + string.Join(", ", parts) + ")");
    }
}

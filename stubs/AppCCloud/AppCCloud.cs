// Stand-in for the appC cloud ad SDK, not the SDK: starting it prints one line with the media key.
using UnityEngine;

public class AppCCloud
{
    private string mediaKey;

    public AppCCloud SetMK_iOS(string mk)
    {
        mediaKey = mk;
        return this;
    }

    public AppCCloud Start()
    {
        Debug.Log("[ad] appC cloud started with media key " + mediaKey);
        return this;
    }
}

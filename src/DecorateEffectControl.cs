/*
 * Gathers the audio, Spine and FX interactions of one decorate item and forwards Init, Play, Stop
 * and Clear to each of them in the order they were added. Stop does nothing unless Play has run
 * since the last Stop. Clear empties the list, so later calls reach nothing until Init runs again.
 */
using ShineEngine;

public class DecorateEffectControl : IDecorateInteractive
{
    public bool IsPlaying { get; set; }

    private SList<IDecorateInteractive> interactiveList = new SList<IDecorateInteractive>();

    public void Init(DecorateItemEntity itemEntity)
    {
        interactiveList.add(new DecorateAudio());
        interactiveList.add(new DecorateSpine());
        // Each child decides for itself whether it has anything to play; Play is forwarded to all
        // three with no filtering.
        interactiveList.add(new DecorateEffect());

        foreach (var item in interactiveList)
        {
            item.Init(itemEntity);
        }
    }

    public void Play()
    {
        foreach (var item in interactiveList)
        {
            item.Play();
        }

        IsPlaying = true;
    }

    public void Stop()
    {
        if (IsPlaying == false)
        {
            return;
        }

        foreach (var item in interactiveList)
        {
            item.Stop();
        }

        IsPlaying = false;
    }

    public void Clear()
    {
        foreach (var item in interactiveList)
        {
            item.Clear();
        }

        interactiveList.clear();
    }
}

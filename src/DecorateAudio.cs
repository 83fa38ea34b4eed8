/*
 * Plays an item's click sound from its config. When the config gives a duration, a TimeDriver
 * timeout stops the sound afterwards. IsPlaying tells Stop whether there is still a sound to stop.
 */
using ShineEngine;

public class DecorateAudio : IDecorateInteractive
{
	public bool IsPlaying
	{
		get;
		set;
	}

	public void Init(DecorateItemEntity itemEntity)
	{
		this.itemEntity = itemEntity;
		config = itemEntity.decorateItemConfig;
		audioId = config.clickAudioId;
		lastTime = config.audioTime;
	}

	public void Play()
	{
		if (audioId <= 0)
		{
			return;
		}
		if (lastTime > 0)
		{
			// Clearing the old timeout first restarts the countdown on every replay. An audioTime
			// of 3 is passed as a delay of 3000.
			TimeDriver.instance.clearTimeOut(timerId);
			timerId = TimeDriver.instance.setTimeOut(delegate
            {
				IsPlaying = false;
				GMainC.audio.stopSoundByID(audioId);
            }, lastTime * 1000);
		}
		IsPlaying = true;
		GMainC.audio.playSoundByID(audioId, true);
	}

	public void Stop()
	{
        if (!IsPlaying)
        {
			return;
        }
        IsPlaying = false;
        GMainC.audio.stopSoundByID(audioId);
	}

	public void Clear()
	{
		// Cancels the pending timeout but does not stop a sound that is playing or reset
		// IsPlaying.
		itemEntity = null;
		config = null;
		TimeDriver.instance.clearTimeOut(timerId);
	}

	private DecorateItemEntity itemEntity;

	private GDecorateItemConfig config;

	private int audioId;

	private int lastTime;

	private int timerId;
}

using UnityEngine;

/// <summary>
/// Holds a sample buffer and a read cursor that is advanced by audio read callbacks.
/// </summary>
public class LeanAudioStream {
	
	public int position = 0;
	public AudioClip audioClip;
	public float[] audioArr;
	
	/**
	 * 
	 * Generating audio
	 * 
	 * Example:
	 * 
	 * LeanAudioStream audioStream = new LeanAudioStream(LeanAudio.generateAudioFromCurve( AnimationCurve.Linear(0f,0.2f, 1f,0.8f) ));
	 * AudioClip audioClip = LeanAudio.createAudio( audioStream );
	 * AudioSource.PlayClipAtPoint( audioClip, new Vector3(30.0f,5.0f,15.0f));
	 * 
	 * @method LeanAudioStream
	 * 
	 * @param audioArr {float[]} 
	 * 
	 * @return {LeanAudioStream} 
	 */
	public LeanAudioStream( float[] audioArr ) {
		// The array is kept by reference, so later changes to it are heard on the next read.
		this.audioArr = audioArr;
	}
	
	/// <summary>
	/// Fills data with consecutive samples starting at position. audioArr must hold at least
	/// position + data.Length samples.
	/// </summary>
	public void OnAudioRead(float[] data) {
		for (int i = 0; i < data.Length; i++) {
			data[i] = audioArr[position];
			position++;
		}
	}
	
	// OnAudioSetPosition is triggered if audiosource.time is manually changed?
	public void OnAudioSetPosition(int newPosition) {
		// newPosition is a sample index into audioArr, and the next read starts there.
		this.position = newPosition;
	}
	
}

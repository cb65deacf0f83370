using System;

namespace ReplayClasses
{
	/// <summary>
	/// Summary description for SilenceRemoval.
	/// </summary>
    internal class CSilenceSuppression
	{

		// silence threshold e.g. max noise
		int m_iThreshold;
		// amount of silence before we ignore the audio
		int m_iMaxSilenceCount;

		/// <summary>
		/// The count of consecutive silent frames carries over between calls, so a run of silence
		/// spanning several buffers is still counted.
		/// </summary>
		int m_iSilenceCount;


		public CSilenceSuppression()
		{
			// Samples within ±1000 count as silence, and more than 8000 silent frames in a row
			// trigger suppression.
			m_iThreshold = 1000;	// our default	
			m_iMaxSilenceCount = 8000;	// our default
			m_iSilenceCount = 0;
		}


		public void CancelSuppression()
		{
			m_iSilenceCount = 0;
		}

		public void SetParameters(int iThreshold, int iMaxSilenceCount )
		{
			m_iThreshold = iThreshold;
			m_iMaxSilenceCount = iMaxSilenceCount;
		}

		/// <param name="byAudioData">incoming data</param>
		/// <param name="iSize">Size of buffer</param>
		public bool SuppressAudio( byte[] byAudioData, int iSize )
		{
			bool bSuppress = false;

			// run through the audio data created from the incoming RTP packets
			for( int x = 0; x < iSize; x += 4 )
			{
				// our samples are 16Bit stereo (2bytes per sample, left then right)
				Int16 sLeftSample = BitConverter.ToInt16( byAudioData, x );
				// The buffer is read as 4-byte stereo frames, so iSize must be a multiple of 4 and
				// no larger than the buffer.
				Int16 sRightSample = BitConverter.ToInt16( byAudioData, x + 2 );

				// test threshold for noise
				if( sLeftSample > m_iThreshold || sLeftSample < -m_iThreshold ||
					sRightSample > m_iThreshold || sRightSample < -m_iThreshold )
				{
					// blast silence counter
					m_iSilenceCount = 0;
				}
				else
				{
					//  count the silence
					++m_iSilenceCount;
				}


			}

			// judgment audio suppress or not
			if( m_iSilenceCount > m_iMaxSilenceCount )
			{
				bSuppress = true;
			}

			return bSuppress;
		}
	}
}

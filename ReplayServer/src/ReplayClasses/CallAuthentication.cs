/*
 * Checks recorded calls against their stored signatures by hashing each call's audio with MD5.
 * Calls are registered with AddCall; AddData feeds bytes to the current call, FinaliseCall closes
 * its hash and moves on, and SetAuthenticationStatus compares each stored signature with its
 * computed hash. currentCallIndex ties the data stream to the list, so AddCall order must match
 * the order in which calls' data arrives.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace ReplayClasses
{
    public class CallAuthentication
    {
        public CallAuthenticationStatus AuthenticationStatus
        {
            get;

            private set;
        }
        
        public bool AuthenticationEnabled
        {
            get;

            private set;
        }

        /// <summary>
        /// Index of the call receiving data; equals the number of FinaliseCall calls so far and may
        /// run past the list end.
        /// </summary>
        private int currentCallIndex;
        private List<AuthenticationData> CallList;

        public CallAuthentication(bool authenticationEnabled)
        {
            currentCallIndex = 0;
            CallList = new List<AuthenticationData>();
            AuthenticationEnabled = authenticationEnabled;
            AuthenticationStatus = CallAuthenticationStatus.Unknown;
        }

        public void AddCall(uint callID, uint deviceID, string startTime, string signature, REPLAY_AUTH_SIG_TYPE signatureType)
        {
            CallList.Add(new AuthenticationData(callID, deviceID, startTime, signature, signatureType));
        }

        public void AddData(byte[] data, int dataOffset, int dataSize)
        {
            // Data is dropped when authentication is off or every registered call has been
            // finalised.
            if (AuthenticationEnabled == true && currentCallIndex < CallList.Count)
            {
                CallList[currentCallIndex].AddData(data, dataOffset, dataSize);
            }
        }

        public void FinaliseCall()
        {
            if (AuthenticationEnabled == true && currentCallIndex < CallList.Count)
            {
                CallList[currentCallIndex].FinaliseHash();
            }

            // Advances even when authentication is off, so CurrentCallID still follows playback.
            currentCallIndex++;
        }

        public string[] GetHashedSignatures(uint callID)
        {
            List<string> SignatureList = new List<string>();

            foreach (AuthenticationData Data in CallList)
            {
                // A callID of 0 returns every call's value; otherwise only the first match, or an
                // empty array when none matches. Hashes stay null until a call is finalised.
                if (callID == 0 || Data.CallID() == callID)
                {
                    SignatureList.Add(Data.HashedSignature);

                    if (callID != 0)
                    {
                        break;
                    }
                }
            }

            return SignatureList.ToArray();
        }

        public string[] GetOriginalSignatures(uint callID)
        {
            List<string> SignatureList = new List<string>();

            foreach (AuthenticationData Data in CallList)
            {
                if (callID == 0 || Data.CallID() == callID)
                {
                    SignatureList.Add(Data.Signature());

                    if (callID != 0)
                    {
                        break;
                    }
                }
            }
            return SignatureList.ToArray();
        }

        public REPLAY_AUTH_SIG_TYPE GetCallSignatureType(int index)
        {
            // Indexes past the end give SIG_STANDARD.
            return index < CallList.Count ? CallList[index].SignatureType() : REPLAY_AUTH_SIG_TYPE.SIG_STANDARD;
        }
        
        public uint CurrentCallID()
        {
            return currentCallIndex < CallList.Count ? CallList[currentCallIndex].CallID() : 0;
        }

        public void SetAuthenticationStatus(bool bSuppressedAudioFound)
        {
            // check Authentication options
            if (!AuthenticationEnabled || CallList.Count == 0)
            {
                return; // authentication turned OFF or no calls in list: status unknown
            }

            // authentication turned ON and call list exists
            foreach (AuthenticationData Data in CallList)
            {
                // The comparison is ordinal and case-sensitive, and the computed hash is uppercase
                // hex with no dashes, so a stored signature must use that form to match.
                if (Data.Signature() != Data.HashedSignature)
                { // can be quit now, as there are calls with authentication, but status is invalid
                    // One mismatch decides; AudioSuppressed replaces Invalid when suppressed audio
                    // was reported.
                    AuthenticationStatus = bSuppressedAudioFound ? CallAuthenticationStatus.AudioSuppressed : CallAuthenticationStatus.Invalid;
                    return; // Invalid
                }
            }
        
            // has calls with valid authentication
            AuthenticationStatus = CallAuthenticationStatus.Valid;
        }

        private class AuthenticationData
        {
            private REPLAY_AUTHENTICATION_DATA ReplayAuthenticationData;

            public string HashedSignature
            {
                get;
                set;
            }

            /// <summary>
            /// Created lazily by the first AddData or by FinaliseHash, so a call with no audio
            /// still gets a hash over its start time and device ID.
            /// </summary>
            public MD5 md5;

            public AuthenticationData(uint callID, uint deviceID, string startTime, string signature, REPLAY_AUTH_SIG_TYPE signatureType)
            {
                ReplayAuthenticationData = new REPLAY_AUTHENTICATION_DATA();
                ReplayAuthenticationData.callID = callID;
                ReplayAuthenticationData.deviceID = deviceID;
                ReplayAuthenticationData.startTime = startTime;
                ReplayAuthenticationData.signature = signature;
                ReplayAuthenticationData.signatureType = signatureType;
            }
            public uint CallID()
            {
                return ReplayAuthenticationData.callID;
            }

            public uint DeviceID()
            {
                return ReplayAuthenticationData.deviceID;
            }

            public string StartTime()
            {
                return ReplayAuthenticationData.startTime;
            }

            public string Signature()
            {
                return ReplayAuthenticationData.signature;
            }

            public REPLAY_AUTH_SIG_TYPE SignatureType()
            {
                return ReplayAuthenticationData.signatureType;
            }

            public void AddData(byte[] data, int dataOffset, int dataSize)
            {
                if (md5 == null)
                {
                    md5 = MD5.Create();
                }
                md5.TransformBlock(data, dataOffset, dataSize, null, 0);
            }

            public void FinaliseHash()
            {
                if (md5 == null)
                {
                    md5 = MD5.Create();
                }

                // Exactly the first 16 ASCII bytes of the start time are hashed; a shorter start
                // time makes TransformBlock throw.
                md5.TransformBlock(Encoding.ASCII.GetBytes(StartTime()), 0, 16, null, 0);
                // The device ID adds 4 bytes in the machine's byte order.
                md5.TransformBlock(BitConverter.GetBytes(DeviceID()), 0, 4, null, 0);

                // An empty final block completes the hash so md5.Hash can be read.
                md5.TransformFinalBlock(new byte[0], 0, 0);
                // Hash bytes 0A FF ... become "0AFF...".
                HashedSignature = BitConverter.ToString(md5.Hash).Replace("-", "");
            }
        }
    }
}

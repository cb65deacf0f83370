/*
 * Writes a plain-text metadata file to accompany an exported call, in a fixed section order. The
 * short overload fixes the culture to en-GB and loads labels from the executing assembly's
 * resources, then hands everything to the full overload. The full overload writes the call's start
 * and end times, selection details when only part of the call is exported, and the call's fields.
 * It then writes an authentication section when authentication is enabled, followed by the audio
 * export settings and the spoken-time settings. Every label comes from the resource manager in the
 * given culture, and the writer is closed once the last line is written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;

namespace ReplayClasses
{
    public class MetadataExporter
    {
        /// <summary>
        /// Convenience entry point that supplies a fixed en-GB culture and a resource manager built
        /// over the executing assembly, so callers only pass the call data and options.
        /// </summary>
        public static void ExportToText(string exportFileName, bool highPrecision, CCallContainer.sCallDetails[] stCallDetails, uint callID, ExportOptions exportOptions)
        {
            ResourceManager resourceManager = new ResourceManager("BrariTo.RAI.Resources.strings", System.Reflection.Assembly.GetExecutingAssembly());
            CultureInfo cultureInfo = CultureInfo.GetCultureInfo("en-GB");
            ExportToText(exportFileName, highPrecision, stCallDetails, callID, cultureInfo, resourceManager, exportOptions);
        }

        public static void ExportToText(string exportFileName, bool highPrecision, CCallContainer.sCallDetails[] stCallDetails, uint callID, CultureInfo cultureInfo, ResourceManager resourceManager, ExportOptions exportOptions)
        {
            // The output name appends ".wav.txt" to exportFileName, so "call42" becomes
            // "call42.wav.txt"; a StreamWriter opened on a path replaces any existing file of that
            // name.
            TextWriter metadataTextFile = new StreamWriter(exportFileName + ".wav.txt");
            // One time object is reused for both the start and the end time, so each SetString
            // must come before the GetFormattedString that formats it.
            CExtDandT extTime = new CExtDandT("");

            extTime.SetCulture(cultureInfo);
            extTime.SetString(exportOptions.CallStartTime);
            // highPrecision selects the two-argument formatting call with true as its second
            // argument; otherwise the one-argument form is used.
            string startDate = highPrecision ? extTime.GetFormattedString(false, true) : extTime.GetFormattedString(false);
            extTime.SetString(exportOptions.CallEndTime);
            string endDate = highPrecision ? extTime.GetFormattedString(false, true) : extTime.GetFormattedString(false);

            // Each section title is underlined with '=' characters matching its length, so an
            // 11-character title gets 11 '=' signs.
            string showingTitle = resourceManager.GetString("IDS_CALL_EXPORT", cultureInfo);
            metadataTextFile.WriteLine(showingTitle);
            metadataTextFile.WriteLine(new string('=', showingTitle.Length));
            metadataTextFile.WriteLine();
            metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_START_TIME", cultureInfo) + ":   " + startDate);
            metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_END_TIME", cultureInfo) + ":   " + endDate);

            // When only a selection is exported, its start and end come from the loop replay
            // times, and its duration is the difference in seconds turned into a TimeSpan; for
            // example, 90 seconds prints as 00:01:30.
            if (exportOptions.IsExportingCallSelection)
            {
                string selectionStartDate = exportOptions.LoopReplayStartTime.GetFormattedString(false, highPrecision);
                string selectionEndDate = exportOptions.LoopReplayEndTime.GetFormattedString(false, highPrecision);
                TimeSpan selectionDuration = TimeSpan.FromSeconds(exportOptions.LoopReplayStartTime.Difference(exportOptions.LoopReplayEndTime, false));

                metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_SELECTION_EXPORT_START_TIME", cultureInfo) + ":   " + selectionStartDate);
                metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_SELECTION_EXPORT_END_TIME", cultureInfo) + ":   " + selectionEndDate);
                metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_SELECTION_EXPORT_DURATION", cultureInfo) + ":   " + selectionDuration);
            }

            // Fields 1 and 14 are never written, field 21 is written as a direction label, and
            // field 18 is left out when a selection is exported. Every other field is written as
            // "name: data".
            foreach (CCallContainer.sCallDetails callDetail in stCallDetails)
            {
                if (callDetail.iFieldID == 1 || callDetail.iFieldID == 14)
                    continue;

                if (callDetail.iFieldID == 21)
                {
                    // A code of "1", "2" or "3" picks a specific label; any other value, including
                    // null or an empty string, falls through to the unknown label.
                    if (callDetail.szFieldData == "1")
                        metadataTextFile.WriteLine(callDetail.szFieldName + ": " + resourceManager.GetString("IDS_CALL_EXPORT_INCOMING", cultureInfo));
                    else if (callDetail.szFieldData == "2")
                        metadataTextFile.WriteLine(callDetail.szFieldName + ": " + resourceManager.GetString("IDS_CALL_EXPORT_OUTGOING", cultureInfo));
                    else if (callDetail.szFieldData == "3")
                        metadataTextFile.WriteLine(callDetail.szFieldName + ": " + resourceManager.GetString("IDS_CALL_EXPORT_TURRET", cultureInfo));
                    else
                        metadataTextFile.WriteLine(callDetail.szFieldName + ": " + resourceManager.GetString("IDS_CALL_EXPORT_UNKNOWN", cultureInfo));
                }
                else if (!exportOptions.IsExportingCallSelection || callDetail.iFieldID != 18)
                    metadataTextFile.WriteLine(callDetail.szFieldName + ": " + callDetail.szFieldData);
            }
            // Two blank lines separate this section from the next.
            metadataTextFile.WriteLine("");
            metadataTextFile.WriteLine("");

            // The null check comes first, so an options object without authentication data skips
            // the whole section rather than throwing.
            if (exportOptions.Authentication != null && exportOptions.Authentication.AuthenticationEnabled)
            {
                showingTitle = resourceManager.GetString("IDS_CALL_EXPORT_AUTH_TITLE", cultureInfo);
                metadataTextFile.WriteLine(showingTitle);
                metadataTextFile.WriteLine(new string('=', showingTitle.Length));
                metadataTextFile.WriteLine();

                // Both signature sets are fetched before the status is checked; each branch below
                // decides which set to print, if any.
                string[] hashedSignatures = exportOptions.Authentication.GetHashedSignatures(callID);
                string[] originalSignatures = exportOptions.Authentication.GetOriginalSignatures(callID);

                // When authentication is valid, only the calculated (hashed) signatures are
                // printed.
                if (exportOptions.Authentication.AuthenticationStatus == CallAuthenticationStatus.Valid)
                {
                    // Normal use case. The HMACs both match
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_AUTH_DESC", cultureInfo) + ":");
                    metadataTextFile.WriteLine("");
                    WritesSignaturesStringToFile(metadataTextFile, hashedSignatures);
                }
                else if (exportOptions.Authentication.AuthenticationStatus == CallAuthenticationStatus.Invalid)
                {
                    // This branch only applies when the options mark the call as compressed and
                    // the call's first signature (index 0) is of the compression type; in that
                    // case only the original signatures are listed under the notice.
                    if (exportOptions.IsCompressedNasCall
                        && exportOptions.Authentication.GetCallSignatureType(0) == REPLAY_AUTH_SIG_TYPE.SIG_NAS_COMPRESS)
                    {
                        // The NE8410 utility was used to compress an NAS call, applying the protective mute
                        metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_PARTIAL_COMP", cultureInfo));
                        metadataTextFile.WriteLine("");
                        metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_DIGITAL_SIG", cultureInfo) + ":");
                        metadataTextFile.WriteLine("");
                        WritesSignaturesStringToFile(metadataTextFile, originalSignatures);
                    }
                    else
                    {
                        // For any other invalid call, the original and the calculated signatures
                        // are printed one after the other, so a reader can compare them.
                        metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_CALL_UNAUTHENTIC", cultureInfo));
                        metadataTextFile.WriteLine("");
                        metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_DIGITAL_SIG", cultureInfo) + ":");
                        metadataTextFile.WriteLine("");
                        WritesSignaturesStringToFile(metadataTextFile, originalSignatures);
                        metadataTextFile.WriteLine("");
                        metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_CALC_DIGITAL_SIG", cultureInfo) + ":");
                        metadataTextFile.WriteLine("");
                        WritesSignaturesStringToFile(metadataTextFile, hashedSignatures);
                    }
                }
                else if (exportOptions.Authentication.AuthenticationStatus == CallAuthenticationStatus.Unknown)
                {
                    // With an unknown status, two notices are written and no signatures; any other
                    // status writes nothing except the trailing blank lines.
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_CALL_EXPORT_COULDNT_AUTHENTICATE", cultureInfo));
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_NO_DIGITAL_SIGNATURE_FOR_CALL", cultureInfo));
                }

                metadataTextFile.WriteLine();
                metadataTextFile.WriteLine();
            }

            // The settings section always follows, whether or not the authentication section was
            // written.
            showingTitle = resourceManager.GetString("IDS_CALL_EXPORT_SETTINGS", cultureInfo);
            metadataTextFile.WriteLine(showingTitle);
            metadataTextFile.WriteLine(new string('=', showingTitle.Length));
            metadataTextFile.WriteLine();

            metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bIsHighQuality ?
                resourceManager.GetString("IDS_CALL_EXPORT_EXPORTED_AS_HIGH", cultureInfo) : resourceManager.GetString("IDS_CALL_EXPORT_EXPORTED_AS_LOW", cultureInfo));
            metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bMono ?
                resourceManager.GetString("IDS_CALL_AUDIO_MONO", cultureInfo) : resourceManager.GetString("IDS_CALL_AUDIO_STEREO", cultureInfo));
            metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bAVCSet ?
                resourceManager.GetString("IDS_AUTOMATIC_VOLUME_CONTROL_ON", cultureInfo) : resourceManager.GetString("IDS_AUTOMATIC_VOLUME_CONTROL_OFF", cultureInfo));

            // With automatic volume control off, each channel shows either muted or its volume as
            // a percentage; for example, dLocalVolume 0.755 gives Math.Round(75.5, 1) and prints
            // "75.5%.". The number is turned into text by string concatenation, which uses the
            // thread's current culture rather than cultureInfo.
            if (!exportOptions.ReplayExportSettings.bAVCSet)
            {
                if (exportOptions.ReplayExportSettings.bLocalMuted)
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_LOCAL_AUDIO_MUTED", cultureInfo) + ".");
                else
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_LOCAL_AUDIO_VOLUME", cultureInfo) + " " + Math.Round(100.0 * exportOptions.ReplayExportSettings.dLocalVolume, 1) + "%.");

                if (exportOptions.ReplayExportSettings.bRemoteMuted)
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_REMOTE_AUDIO_MUTED", cultureInfo) + ".");
                else
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_REMOTE_AUDIO_VOLUME", cultureInfo) + " " + Math.Round(100.0 * exportOptions.ReplayExportSettings.dRemoteVolume, 1) + "%.");
            }
            else
            {
                // With automatic volume control on, only each channel's muted state is written and
                // no volume figure is given.
                metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bLocalMuted ?
                    resourceManager.GetString("IDS_LOCAL_AUDIO_MUTED", cultureInfo) : resourceManager.GetString("IDS_LOCAL_AUDIO_NOT_MUTED", cultureInfo));
                metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bRemoteMuted ?
                    resourceManager.GetString("IDS_REMOTE_AUDIO_MUTED", cultureInfo) : resourceManager.GetString("IDS_REMOTE_AUDIO_NOT_MUTED", cultureInfo));
            }

            // Silence suppression and audio boost are written whatever the volume control state.
            metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bSilentSuppression ?
                resourceManager.GetString("IDS_SILENCE_SUPPRESSION_ON", cultureInfo) : resourceManager.GetString("IDS_SILENCE_SUPPRESSION_OFF", cultureInfo));
            metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bAudioBoost ?
                resourceManager.GetString("IDS_AUDIO_BOOST_ON", cultureInfo) : resourceManager.GetString("IDS_AUDIO_BOOST_OFF", cultureInfo));

            metadataTextFile.WriteLine();
            metadataTextFile.WriteLine();

            // The spoken-time section is always written; it reports off when UseReplaySettings is
            // false or when neither channel flag is set.
            showingTitle = resourceManager.GetString("IDS_SPOKEN_TIME", cultureInfo);
            metadataTextFile.WriteLine(showingTitle);
            metadataTextFile.WriteLine(new string('=', showingTitle.Length));
            metadataTextFile.WriteLine();

            if (exportOptions.UseReplaySettings)
            {
                if (exportOptions.ReplayExportSettings.bSTLocalChan || exportOptions.ReplayExportSettings.bSTRemoteChan)
                {
                    // Once either channel flag is set, all four lines are written, including the
                    // state of the channel that is not playing.
                    metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bSTLocalChan ?
                        resourceManager.GetString("IDS_SPOKEN_TIME_PLAYING_LOCAL", cultureInfo) : resourceManager.GetString("IDS_SPOKEN_TIME_NOT_PLAYING_LOCAL", cultureInfo));
                    metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bSTRemoteChan ?
                        resourceManager.GetString("IDS_SPOKEN_TIME_PLAYING_REMOTE", cultureInfo) : resourceManager.GetString("IDS_SPOKEN_TIME_NOT_PLAYING_REMOTE", cultureInfo));
                    metadataTextFile.WriteLine(exportOptions.ReplayExportSettings.bSTIntroOnly ?
                        resourceManager.GetString("IDS_SPOKEN_TIME_INTRO_SELECTED", cultureInfo) : resourceManager.GetString("IDS_SPOKEN_TIME_INTRO_NOT_SELECTED", cultureInfo));
                    // For example, a dSTVolume of 0.5 prints as "50%.".
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_SPOKEN_TIME_VOLUME", cultureInfo) + " " + Math.Round(100.0 * exportOptions.ReplayExportSettings.dSTVolume, 1) + "%.");
                }
                else
                    metadataTextFile.WriteLine(resourceManager.GetString("IDS_SPOKEN_TIME_OFF", cultureInfo));
            }
            else
                metadataTextFile.WriteLine(resourceManager.GetString("IDS_SPOKEN_TIME_OFF", cultureInfo));

            // Closing flushes the buffered text to the file; nothing is written to disk for
            // certain until this point.
            metadataTextFile.Close();
        }

        /// <summary>
        /// Writes one signature per line in array order; an empty array writes nothing.
        /// </summary>
        private static void WritesSignaturesStringToFile(TextWriter writer, string[] signatures)
        {
            foreach (string signature in signatures)
                writer.WriteLine(signature);
        }
    }
}

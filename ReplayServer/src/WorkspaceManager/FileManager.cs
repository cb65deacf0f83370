/*
 * Manages a workspace folder under local application data, kept per recorder and per user. It
 * holds a call details file, an extra-info file, an INI config and a Calls folder of per-call
 * audio files. ConstructWorkspace must run first because it sets every path the other methods use,
 * and several methods treat an empty path as no workspace. Call details live in an in-memory list:
 * OpenCallDetails loads it, the add, remove, restrict and update methods edit it, and
 * WriteCallDetails writes it back in one pass. Call audio is written through CreateCall, OpenCall,
 * WriteCallVersion, WriteCallData and FinishCall, with a trailing underscore marking a file not
 * yet finished. One FileStream field is shared by the details file and by call audio reads and
 * writes, so these sequences must not be interleaved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace WorkspaceManager
{
    /// <summary>
    /// CopyWorkspace builds a second instance for the destination, so this instance's paths and
    /// open streams are left untouched.
    /// </summary>
    class FileManager
    {
        /// <summary>
        /// Reads one key into retVal, using the default (always "" in both callers) when the key or
        /// file is missing. Both callers cap the buffer at 255 characters.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Creates the file, section or key as needed. WriteWorkspaceConfigLine ignores its return
        /// value.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key, string value, string filePath);
        /// <summary>
        /// Fills unmanaged memory with the section's key=value entries, each ended by a null
        /// character, and returns the count of characters copied. With the default ANSI marshalling
        /// each character is one byte.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileSection(string section, IntPtr retVal, int size, string filePath);

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public string WorkspaceFolder
        {
            get { return m_strWorkspaceFolder; }
        } // WorkspaceFolder

        public string CallsFolder
        {
            get { return m_strCallsFolder; }
        } // CallsFolder

        public string ExtraInfoFile
        {
            get { return m_strExtraInfoFile; }
        } // ExtraInfoFile

        public string CallDetailsFile
        {
            get { return m_strCallDetailsFile; }
        } // CallDetailsFile

        public string WorkspaceConfigFile
        {
            get { return m_strWorkspaceConfigFile; }
        } // WorkspaceConfigFile

        /// <summary>
        /// Exposes the live list, not a copy, so changes made by callers show up in the next
        /// WriteCallDetails.
        /// </summary>
        public List<CallDetails> CallDetailsList
        {
            get { return m_lstCallDetails; }
        } // CallDetailsList

        /// <summary>
        /// These paths stay empty until ConstructWorkspace builds them. The empty-string checks in
        /// OpenCallDetails, CopyCall, RemoveCallDetailsFile and the config methods treat "" as no
        /// workspace.
        /// </summary>
        private string m_strWorkspaceFolder = "";
        private string m_strCallsFolder = "";
        private string m_strCallDetailsFile = "";
        private string m_strExtraInfoFile = "";
        private string m_strWorkspaceConfigFile = "";

        /// <summary>
        /// Assigned by OpenCallDetails, OpenCall, ReadCallVersion and ReadCallData, so only one of
        /// these uses can be in progress at a time.
        /// </summary>
        private FileStream m_fileStream;
        /// <summary>
        /// Set by OpenCallDetails when it truncates Calls.dat, and closed by WriteCallDetails.
        /// </summary>
        private BinaryWriter m_callDetailsBinaryWriter;
        /// <summary>
        /// Set by OpenCall on the pending ID_ file. Closing it in FinishCall also closes the
        /// underlying stream.
        /// </summary>
        private BinaryWriter m_callDataBinaryWriter;

        /// <summary>
        /// OpenCallDetails appends what it reads here, and WriteCallDetails writes the list out and
        /// then clears it.
        /// </summary>
        private List<CallDetails> m_lstCallDetails = new List<CallDetails>();

        public FileManager()
        {
        }

        /// <summary>
        /// Builds every workspace path from local application data, the recorder ID, the user and
        /// the workspace name. Returns false when the name or user is null, when a read-only open
        /// finds no folder, or when path building or folder creation throws. A null recorder ID
        /// concatenates as an empty string.
        /// </summary>
        public bool ConstructWorkspace(string strWorkspaceName, string strRecorderID, string strCurrentUser, bool bReadOnly)
        {
            bool bSuccess = true;

            if(strWorkspaceName != null && strCurrentUser != null)
            {
                try
                {
                    m_strWorkspaceFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Quantify\\Workspaces\\" + strRecorderID + "\\" + strCurrentUser + "\\" + strWorkspaceName;
                    m_strCallsFolder = m_strWorkspaceFolder + "\\Calls";
                    m_strCallDetailsFile = m_strWorkspaceFolder + "\\Calls.dat";
                    m_strExtraInfoFile = m_strWorkspaceFolder + "\\ExtraInfo.dat";
                    m_strWorkspaceConfigFile = m_strWorkspaceFolder + "\\Workspace.ini";

                    if(Directory.Exists(m_strWorkspaceFolder) == false)
                    {
                        // Folder doesnt' exist, create it
                        if(bReadOnly == false)
                        {
                            // CreateDirectory creates all missing parents, so making Calls also
                            // makes the workspace folder. The data and config files are created
                            // later by the methods that write them.
                            Directory.CreateDirectory(m_strCallsFolder);
                        }
                        else
                        {
                            // The paths stay set even though false is returned.
                            log.Error("Workspace " + strWorkspaceName + " does not exist");
                            bSuccess = false;
                        }
                    }
                }
                catch(Exception ex)
                {
                    log.Error("Exception setting up workspace location - " + ex.Message);
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess;
        } // ConstructWorkspace

        /// <summary>
        /// Copies the whole source workspace tree to a sibling folder under the same recorder and
        /// user, then marks the copy as closed in its Workspace.ini. Progress is reported through
        /// progressCallback as (bError, bComplete): (false,false) for each copied file,
        /// (true,false) when a copy step fails, and a final (false,true) or (true,true). An
        /// exception thrown here, outside CopyDirectory, is logged and returns false with no final
        /// callback.
        /// </summary>
        public bool CopyWorkspace(string strSrcWorkspaceName, string strDstWorkspaceName, string strRecorderID, string strCurrentUserID, DuplicateWSCallbackType progressCallback)
        {
            bool bSuccess = true;

            if (strSrcWorkspaceName != null && strCurrentUserID != null)
            {
                try
                {
                    string strSrcDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Quantify\\Workspaces\\" + strRecorderID + "\\" + strCurrentUserID + "\\" + strSrcWorkspaceName;
                    string strDstDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Quantify\\Workspaces\\" + strRecorderID + "\\" + strCurrentUserID + "\\" + strDstWorkspaceName;

                    DirectoryInfo sourceDirInfo = new DirectoryInfo(strSrcDirectory);
                    DirectoryInfo destDirInfo = new DirectoryInfo(strDstDirectory);

                    bSuccess = CopyDirectory(sourceDirInfo, destDirInfo, progressCallback);
                    if (bSuccess)
                    {
                        // Make sure the copied workspace is marked as closed
                        FileManager workspaceManager = new FileManager();
                        // Read-only construction only sets paths on the copy and never creates
                        // folders. It returns false if the copied folder is missing, and then the
                        // flag is not written.
                        if (workspaceManager.ConstructWorkspace(strDstWorkspaceName, strRecorderID, strCurrentUserID, true))
                        {
                            workspaceManager.WriteWorkspaceConfigLine("General", "WorkspaceOpen", "0");
                        }
                        progressCallback(false, true);
                    }
                    else
                    {
                        progressCallback(true, true);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Exception copying workspace - " + ex.Message);
                    log.Debug(ex.StackTrace.ToString());

                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess;

        } // CopyWorkspace

        /// <summary>
        /// Counts files matching "*" in strDir, recursively when bIncSubDirs is set. A missing
        /// directory makes GetFiles throw rather than return zero.
        /// </summary>
        public int GetNumFilesInDir(string strDir, bool bIncSubDirs)
        {
            DirectoryInfo srcDirInfo = new DirectoryInfo(strDir);

            SearchOption searchOption;
            if(bIncSubDirs)
            {
                searchOption = SearchOption.AllDirectories;
            }
            else
            {
                searchOption = SearchOption.TopDirectoryOnly;
            }

            return (srcDirInfo.GetFiles("*", searchOption).Length);
        } // GetNumFilesInDir

        /// <summary>
        /// Copies depth-first: the files at this level first, then each subdirectory, stopping at
        /// the first subdirectory that returns false. Existing destination files are not
        /// overwritten; CopyTo throws instead, and that is caught here, reported as (true,false)
        /// and returned as false.
        /// </summary>
        private bool CopyDirectory(DirectoryInfo sourceDir, DirectoryInfo destinationDir, DuplicateWSCallbackType progressCallback)
        {
            bool bSuccess = true;

            try
            {
                if (!destinationDir.Exists)
                {
                    destinationDir.Create();
                }

                foreach (FileInfo fileInfo in sourceDir.GetFiles())
                {
                    // Each file triggers one (false,false) callback. On a full copy, the total
                    // from GetNumFilesInDir(source, true) matches the number of these callbacks.
                    fileInfo.CopyTo(Path.Combine(destinationDir.FullName, fileInfo.Name));
                    progressCallback(false, false);
                }

                foreach (DirectoryInfo subDirInfo in sourceDir.GetDirectories())
                {
                    string strDstDir = Path.Combine(destinationDir.FullName, subDirInfo.Name);

                    bSuccess = CopyDirectory(subDirInfo, new DirectoryInfo(strDstDir), progressCallback);
                    // The failing nested call has already reported its error through the callback.
                    if (!bSuccess)
                    {   // Something went wrong in the CopyDirectory call and we can quit
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error("Exception performing workspace copy - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());

                bSuccess = false;
                progressCallback(true, false);
            }

            return bSuccess;
        } // CopyDirectory

        /// <summary>
        /// Deletes other workspaces of this recorder and user whose Workspace.ini has IsTemporary=1
        /// and whose folder was last accessed more than seven days ago. Any exception, such as a
        /// locked file, stops the scan for the remaining folders and is only logged.
        /// </summary>
        public void CleanUpTemporaryWorkspaces(string strCurrentWorkspace, string strRecorderID, string strCurrentUser)
        {
            try
            {
                string strWSDirectories = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Quantify\\Workspaces\\" + strRecorderID + "\\" + strCurrentUser;

                if (Directory.Exists(strWSDirectories))
                {
                    string[] strFolders = Directory.GetDirectories(strWSDirectories);

                    foreach (string folder in strFolders)
                    {
                        // This overload reads the given folder's file. It still returns "" unless
                        // this instance's own config path has been set, and in that case nothing
                        // is deleted.
                        string strIsTemporary = ReadWorkspaceConfigLine("General", "IsTemporary", folder + "\\Workspace.ini");
                        // folder is a full path, so EndsWith checks its trailing name to skip the
                        // workspace currently in use.
                        if (folder.EndsWith(strCurrentWorkspace) == false && strIsTemporary != "" && strIsTemporary == "1")
                        {
                            // Example: a folder last accessed eight days ago is earlier than now
                            // minus seven days, so it is deleted; one accessed six days ago is
                            // kept.
                            if (System.IO.Directory.GetLastAccessTime(folder) < DateTime.Now.AddDays(-7))
                            {
                                // The recursive delete removes the calls, data files and config
                                // together.
                                System.IO.Directory.Delete(folder, true);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error("Exception cleaning up temporary workspaces - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
            }
        } // CleanUpTemporaryWorkspaces

        /// <summary>
        /// Loads Calls.dat, when present, into the in-memory list. With bClearFile it then
        /// truncates the file and keeps a writer open for WriteCallDetails. A missing file is not
        /// an error: the list is left as is and true is returned. Returns false if no workspace is
        /// set, if reading fails or if opening throws.
        /// </summary>
        public bool OpenCallDetails(bool bClearFile)
        {
            bool bSuccess = true;

            if (m_strCallDetailsFile != "")
            {
                try
                {
                    if (File.Exists(m_strCallDetailsFile))
                    {
                        // ReadCallDetails appends to the list without clearing it, so a second
                        // call before WriteCallDetails adds the same entries again.
                        m_fileStream = new FileStream(m_strCallDetailsFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                        if (m_fileStream != null)
                        {
                            bSuccess = ReadCallDetails();
                            m_fileStream.Close();
                        }
                        else
                        {
                            bSuccess = false;
                        }
                    }

                    if(bSuccess && bClearFile)
                    {
                        // FileMode.Create truncates the file. From here until WriteCallDetails
                        // runs, the file on disk is empty and the details exist only in memory.
                        m_fileStream = new FileStream(m_strCallDetailsFile, FileMode.Create, FileAccess.Write, FileShare.Read);
                        if (m_fileStream != null)
                        {
                            m_callDetailsBinaryWriter = new BinaryWriter(m_fileStream); 
                        }
                        else
                        {
                            bSuccess = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Exception thrown whilst trying to create/access workspace call details file - " + ex.Message);
                    log.Debug(ex.StackTrace.ToString());
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess;
        } // OpenCallDetails

        /// <summary>
        /// Removes the first entry with a matching call ID, so at most one entry goes. The list is
        /// unchanged when none matches, and the ref parameter is only read.
        /// </summary>
        public void RemoveDuplicateCallDetails(ref CallDetails stCallDetails)
        {
            if(m_lstCallDetails.Count > 0)
            {
                for(int ii=0;ii<m_lstCallDetails.Count;ii++)
                {
                    if(m_lstCallDetails[ii].uiCallID == stCallDetails.uiCallID)
                    {
                        m_lstCallDetails.Remove(m_lstCallDetails[ii]);
                        ii--;
                        break;
                    }
                }
            }
        } // RemoveDuplicateCallDetails

        /// <summary>
        /// For each incoming entry, removes at most one existing entry with the same ID. An ID
        /// repeated in the existing list keeps its extra copies.
        /// </summary>
        public void RemoveDuplicateCallDetails(List<CallDetails> lstCallDetails)
        {
            if (m_lstCallDetails.Count > 0 && lstCallDetails.Count > 0)
            {
                foreach (CallDetails stCallDetails in lstCallDetails)
                {
                    for (int ii = 0; ii < m_lstCallDetails.Count; ii++)
                    {
                        if (m_lstCallDetails[ii].uiCallID == stCallDetails.uiCallID)
                        {
                            m_lstCallDetails.Remove(m_lstCallDetails[ii]);
                            ii--;
                            break;
                        }
                    }
                }
            }
        } // RemoveDuplicateCallDetails

        /// <summary>
        /// Appends without checking IDs. RemoveDuplicateCallDetails must run first to replace an
        /// entry rather than add a second one.
        /// </summary>
        public void AddCallDetails(CallDetails stCallDetails)
        {
            m_lstCallDetails.Add(stCallDetails);
        } // AddCallDetails

        public void AddCallDetails(List<CallDetails> lstCallDetails)
        {
            foreach (CallDetails stCallDetails in lstCallDetails)
            {
                m_lstCallDetails.Add(stCallDetails);
            }
        } // AddCallDetails

        /// <summary>
        /// Writes the whole list in one pass through the writer from OpenCallDetails(true). The
        /// layout is an Int32 count, then per call its UInt32 ID and field count, then per field an
        /// Int32 ID and two length-prefixed strings. Returns false when the list holds fewer than
        /// iNumCallsAdded entries or no writer is open.
        /// </summary>
        public bool WriteCallDetails(int iNumCallsAdded)
        {
            bool bSuccess = true;

            if (m_lstCallDetails.Count >= iNumCallsAdded)
            {
                if (m_callDetailsBinaryWriter != null)
                {
                    // Write out the number of calls
                    m_callDetailsBinaryWriter.Write(m_lstCallDetails.Count);

                    foreach (CallDetails stCallDetails in m_lstCallDetails)
                    {
                        // Example: one call with two fields takes 4 bytes of count, 8 bytes of ID
                        // and field count, then per field 4 bytes plus each string's UTF-8 bytes
                        // and its 7-bit-encoded length prefix.
                        m_callDetailsBinaryWriter.Write(stCallDetails.uiCallID);
                        m_callDetailsBinaryWriter.Write(stCallDetails.uiNumFields);

                        // The loop runs to uiNumFields, not the array length, so that count must
                        // not exceed callField.Length.
                        for (int ii = 0; ii < stCallDetails.uiNumFields; ii++)
                        {
                            m_callDetailsBinaryWriter.Write(stCallDetails.callField[ii].iFieldID);
                            m_callDetailsBinaryWriter.Write(stCallDetails.callField[ii].szFieldName);
                            m_callDetailsBinaryWriter.Write(stCallDetails.callField[ii].szFieldData);
                        }
                    }
                }
                else
                {
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            // Runs whether or not anything was written. OpenCallDetails(true) must run again
            // before another write.
            m_lstCallDetails.Clear();
            m_callDetailsBinaryWriter?.Close();

            return bSuccess;
        } // WriteCallDetails

        /// <summary>
        /// Reads the format WriteCallDetails produces from m_fileStream, appending each call to the
        /// list as it goes. A file that ends early throws EndOfStreamException, which is caught;
        /// calls read before that point stay in the list even though false is returned.
        /// </summary>
        private bool ReadCallDetails()
        {
            bool bSuccess = false;

            try
            {
                if (m_fileStream != null)
                {
                    BinaryReader binReader = new BinaryReader(m_fileStream);
                    if (binReader != null)
                    {
                        // Read in the number of calls in the file
                        int iNumCalls = binReader.ReadInt32();
                        for (int ii = 0; ii < iNumCalls; ii++)
                        {
                            CallDetails callToAdd = new CallDetails();

                            callToAdd.uiCallID = binReader.ReadUInt32();
                            callToAdd.uiNumFields = binReader.ReadUInt32();
                            // The array is sized from the stored count, so uiNumFields and
                            // callField.Length match for every loaded call.
                            callToAdd.callField = new CallField[callToAdd.uiNumFields];

                            for (int jj = 0; jj < callToAdd.uiNumFields; jj++)
                            {
                                // callField is an array of structs, so writing through the index
                                // sets the element in place rather than a copy.
                                callToAdd.callField[jj].iFieldID = binReader.ReadInt32();
                                callToAdd.callField[jj].szFieldName = binReader.ReadString();
                                callToAdd.callField[jj].szFieldData = binReader.ReadString();
                            }

                            m_lstCallDetails.Add(callToAdd);
                        }

                        bSuccess = true; // If we got this far, then we've read the details ok
                    }
                }
            }
            catch (EndOfStreamException)
            {
                log.Error("Exception reading call details file, reached the end of the file unexpectedly! File may be corrupt.");
                bSuccess = false;
            }
            catch (Exception ex)
            {
                log.Error("Exception when trying to read call details file - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
                bSuccess = false;
            }

            return bSuccess;
        } // ReadCallDetails

        /// <summary>
        /// Copies the first entry with a matching ID into stCallDetails and returns true.
        /// stCallDetails is untouched when nothing matches. A non-numeric or out-of-range ID throws
        /// from Convert.ToUInt32, but only when the list is non-empty.
        /// </summary>
        public bool GetCallDetails(string strCallID, ref CallDetails stCallDetails)
        {
            bool bSuccess = false;

            if (m_lstCallDetails != null)
            {
                foreach (CallDetails stCDetails in m_lstCallDetails)
                {
                    if (stCDetails.uiCallID == Convert.ToUInt32(strCallID))
                    {
                        stCallDetails.uiCallID = stCDetails.uiCallID;
                        stCallDetails.uiNumFields = stCDetails.uiNumFields;
                        // Only the array reference is copied, so changing a field element through
                        // stCallDetails also changes the listed entry. UpdateCallDetailsField
                        // relies on this.
                        stCallDetails.callField = stCDetails.callField;

                        bSuccess = true;
                        break;
                    }
                }
            }

            return bSuccess;
        } // GetCallDetails

        /// <summary>
        /// Removes every entry whose ID is not in strArrCallIDs, then returns true only if the
        /// remaining count equals the number of IDs given. Example: with list IDs 1, 2, 3 and
        /// {"1","3"}, entries 1 and 3 remain and true is returned. With {"1","9"}, only 1 remains
        /// and false is returned, since 1 ≠ 2. An empty list or an empty array returns false and
        /// removes nothing.
        /// </summary>
        public bool RestrictCallDetailsTo(string[] strArrCallIDs)
        {
            bool bSuccess = true;

            if (m_lstCallDetails.Count > 0 && strArrCallIDs.Length > 0)
            {
                for (int ii = 0; ii < m_lstCallDetails.Count; ii++)
                {
                    bool bFound = false;
                    foreach (string strCallID in strArrCallIDs)
                    {
                        if (m_lstCallDetails[ii].uiCallID == Convert.ToUInt32(strCallID))
                        {
                            bFound = true;
                        }
                    }

                    if (bFound == false)
                    {
                        m_lstCallDetails.Remove(m_lstCallDetails[ii]);
                        // Steps back so the entry that slid into the removed slot is checked next.
                        ii--;
                    }
                }

                if (m_lstCallDetails.Count != strArrCallIDs.Length)
                {
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess;

        } // RestrictCallDetailsTo

        public void RemoveCallDetailsFile()
        {
            if (m_strCallDetailsFile != "")
            {
                File.Delete(m_strCallDetailsFile);
            }

            // The list is cleared as well, so a later OpenCallDetails starts from an empty list.
            m_lstCallDetails.Clear();
        } // RemoveCallDetailsFile

        /// <summary>
        /// Changes the data of the first field with a matching ID in the listed call.
        /// GetCallDetails hands back the same field array, so the edit lands in the list even
        /// though stCallDetails is a local copy. Nothing reaches Calls.dat until WriteCallDetails
        /// runs. Unknown call IDs or field IDs are ignored.
        /// </summary>
        public void UpdateCallDetailsField(string strCallID, uint uiFieldID, string strFieldData)
        {
            CallDetails stCallDetails = new CallDetails();

            if (GetCallDetails(strCallID, ref stCallDetails))
            {
                for (int ii = 0; ii < stCallDetails.uiNumFields; ii++)
                {
                    if (stCallDetails.callField[ii].iFieldID == uiFieldID)
                    {
                        stCallDetails.callField[ii].szFieldData = strFieldData;
                        break;
                    }
                }
            }
        } // UpdateCallDetailsField

        /// <summary>
        /// Deletion errors are logged and swallowed. Once the file is gone, ReadExtraInfo returns 0
        /// for every type.
        /// </summary>
        public void RemoveExtraInfo()
        {
            try
            {
                File.Delete(m_strExtraInfoFile);
            }
            catch (Exception)
            {
                log.Error("Error attempting to delete ExtraInfo.dat");
            }
        } // RemoveExtraInfo

        /// <summary>
        /// Each value is stored in ExtraInfo.dat as a UInt32 tag from this enum, followed by a
        /// UInt32 value.
        /// </summary>
        public enum ExtraInfoType : int
        {
            None = 0,
            MaxCallLength = 1,
            CallAuthLicensed = 2,
            CallExportLicensed = 3
        };

        /// <summary>
        /// Appends one 8-byte (tag, value) pair to ExtraInfo.dat, creating the file if absent. An
        /// earlier entry of the same type is not replaced, and ReadExtraInfo returns the earliest
        /// one. Errors opening the file are not caught here and propagate to the caller.
        /// </summary>
        public void WriteExtraCallInfo(ExtraInfoType eType, uint uiExtraInfo)
        {
            FileStream fileStr = null;
            if (File.Exists(m_strExtraInfoFile))
            {
                fileStr = new FileStream(m_strExtraInfoFile, FileMode.Append, FileAccess.Write, FileShare.Read);
            }
            else
            {
                fileStr = new FileStream(m_strExtraInfoFile, FileMode.Create, FileAccess.Write, FileShare.Read);
            }

            if (fileStr != null)
            {
                BinaryWriter binWriter = new BinaryWriter(fileStr);
                if (binWriter != null)
                {
                    binWriter.Write((uint)eType);
                    binWriter.Write(uiExtraInfo);
                }
                else
                {
                    log.Error("Unable to write extra info file");
                }

                fileStr.Close();
            }
            else
            {
                log.Error("Unable to write extra info file");
            }

        } // WriteExtraCallInfo

        /// <summary>
        /// Scans the (tag, value) pairs from the start and returns the value of the first pair
        /// whose tag is eType. A missing file, or a tag that never appears so reading runs past the
        /// end, throws inside and ends in 0. A result of 0 therefore can't be told apart from a
        /// stored zero.
        /// </summary>
        public uint ReadExtraInfo(ExtraInfoType eType)
        {
            uint uiExtraInfo = 0;

            try
            {
                using (FileStream fileStr = new FileStream(m_strExtraInfoFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                if (fileStr != null)
                {
                    BinaryReader binReader = new BinaryReader(fileStr);
                    if (binReader != null)
                    {
                        ExtraInfoType eReadType = ExtraInfoType.None;
                        uint uiReadInfo = 0;
                        for (int ii = 0; ii < fileStr.Length; ii++)
                        {
                            eReadType = (ExtraInfoType)binReader.ReadUInt32();
                            uiReadInfo = binReader.ReadUInt32();

                            if (eReadType == eType)
                            {
                                uiExtraInfo = uiReadInfo;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception opening/reading ExtraInfo.dat file - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
            }

            return uiExtraInfo;

        } // ReadExtraInfo

        public void CopyExtraInfo(string srcWorkspaceExtraInfo)
        {
            try
            {
                // Overwrite is off, so an ExtraInfo.dat already in this workspace is kept. That
                // case and every other failure are silently ignored.
                File.Copy(srcWorkspaceExtraInfo, m_strExtraInfoFile, false);
            }
            catch (Exception)
            {
            }
        } // CopyExtraInfo

        /// <summary>
        /// Creates an empty audio file for the call and renames it to the ID plus a trailing
        /// underscore. This is the pending name that OpenCall, FinishCall and RemoveOrphanedCalls
        /// expect. If ID_ already exists, the rename throws, the error is logged and false is
        /// returned.
        /// </summary>
        public bool CreateCall(string strCallID)
        {
            bool bSuccess = false;
            string strCallDataFile = m_strCallsFolder + "\\" + strCallID;

            try
            {
                FileStream fileStr = new FileStream(strCallDataFile, FileMode.Create, FileAccess.Write, FileShare.Read);
                if (fileStr != null)
                {
                    bSuccess = true;
                    fileStr.Close();

                    File.Move(strCallDataFile, strCallDataFile + "_");
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception thrown whilst trying to create/access workspace call audio file - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
                bSuccess = false;
            }

            return bSuccess;
        } // CreateCall

        /// <summary>
        /// Opens the pending ID_ file for writing at position 0 and keeps a writer in
        /// m_callDataBinaryWriter. CreateCall must have run first, or the open throws and false is
        /// returned. FileMode.Open does not truncate, so on a non-empty file the writes start over
        /// the existing bytes.
        /// </summary>
        public bool OpenCall(string strCallID)
        {
            bool bSuccess = false;
            string strCallDataFile = m_strCallsFolder + "\\" + strCallID + "_";

            try
            {
                m_fileStream = new FileStream(strCallDataFile, FileMode.Open, FileAccess.Write, FileShare.Read);
                if (m_fileStream != null)
                {
                    m_callDataBinaryWriter = new BinaryWriter(m_fileStream); 
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception thrown whilst trying to create/access workspace call audio file - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
                bSuccess = false;
            }

            return bSuccess;
        } // OpenCall

        /// <summary>
        /// Writes the 2-byte version header only into an empty call file. If no call is open or
        /// data is already present, it logs an error and writes nothing. ReadCallVersion and
        /// ReadCallData depend on this header taking the first two bytes.
        /// </summary>
        public void WriteCallVersion(ushort uiAudioVersion)
        {
            if (m_callDataBinaryWriter != null)
            {
                if (m_callDataBinaryWriter.BaseStream.Length == 0)
                {
                    m_callDataBinaryWriter.Write(uiAudioVersion);
                    return;
                }
            }
            log.Error("Unable to write audio version for a call");
        } // WriteCallVersion

        /// <summary>
        /// Reads the 2-byte header from a finished call file, one with no underscore. Any failure,
        /// including a file shorter than two bytes, returns 0. It uses m_fileStream and then nulls
        /// it, so it must not run while OpenCall or a ReadCallData sequence is using that field.
        /// </summary>
        public ushort ReadCallVersion(string strCallID)
        {
            ushort uiAudioVersion = 0;
            string strCallDataFile = m_strCallsFolder + "\\" + strCallID;
            try
            {
                m_fileStream = new FileStream(strCallDataFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (m_fileStream != null)
                {
                    BinaryReader binReader = new BinaryReader(m_fileStream);
                    if (binReader != null)
                    {
                        uiAudioVersion = binReader.ReadUInt16();
                    }

                    m_fileStream.Close();
                    m_fileStream = null;
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception thrown whilst trying to read call audio version - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
                uiAudioVersion = 0;
                m_fileStream?.Close();
                m_fileStream = null;
            }

            return uiAudioVersion;
        } // ReadCallVersion

        /// <summary>
        /// Appends the raw bytes after the version header through the writer from OpenCall. Does
        /// nothing when no call is open, and the ref is only read.
        /// </summary>
        public void WriteCallData(ref byte[] byAudio)
        {
            if (m_callDataBinaryWriter != null)
            {
                m_callDataBinaryWriter.Write(byAudio);
            }
        } // WriteCallData

        /// <summary>
        /// Returns a finished call's audio in chunks the size of byChunkData, reusing m_fileStream
        /// across calls while bMoreToRead is true. The first call opens the file and skips the
        /// 2-byte version header.
        /// </summary>
        public bool ReadCallData(string strCallID, ref byte[] byChunkData, out bool bMoreToRead)
        {
            bool bSuccess = false;
            bMoreToRead = false;
            string strCallDataFile = m_strCallsFolder + "\\" + strCallID;

            try
            {
                if (m_fileStream == null)
                {
                    m_fileStream = new FileStream(strCallDataFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    m_fileStream.Seek(sizeof(UInt16), SeekOrigin.Begin);        // Always skip past the audio version number
                }

                if (m_fileStream != null)
                {
                    int iReadBytes = m_fileStream.Read(byChunkData, 0, byChunkData.Length);
                    // More remains only when the buffer was filled and the position is not at the
                    // end. Example: with 10,000 audio bytes and a 4,096-byte buffer, the calls
                    // read 4,096 and 4,096 (both true), then 1,808 (false, and the stream is
                    // closed). With exactly 8,192 bytes, the second read fills the buffer but
                    // reaches the end, so it already returns false.
                    if (iReadBytes == byChunkData.Length && (m_fileStream.Length != m_fileStream.Position))
                    {
                        bMoreToRead = true;
                    }

                    if (!bMoreToRead)
                    {
                        m_fileStream.Close();
                    }

                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception thrown whilst trying to create/access workspace call audio file - " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
                bSuccess = false;
            }

            return bSuccess;

        } // ReadCallData

        /// <summary>
        /// Copies a finished call file from another workspace's calls folder into this one under
        /// the same ID, passing through the pending ID_ name. An interrupted copy therefore looks
        /// like an orphan to RemoveOrphanedCalls. The final Move throws if the ID already exists
        /// here, which returns false and leaves ID_ in place. Empty folder paths return false
        /// without logging.
        /// </summary>
        public bool CopyCall(string strSrcCallID, string strSrcCallFolder)
        {
            bool bSuccess = false;

            if (strSrcCallFolder != "" && m_strCallsFolder != "")
            {
                string strSrcCallDataFile = strSrcCallFolder + "\\" + strSrcCallID;
                string strDstCallDataFile = m_strCallsFolder + "\\" + strSrcCallID;
                string strDstCallDataFileTemporary = strDstCallDataFile + "_";

                try
                {
                    // Copy file from source to destination
                    File.Copy(strSrcCallDataFile, strDstCallDataFileTemporary, true);
                    File.Move(strDstCallDataFileTemporary, strDstCallDataFile);

                    bSuccess = true;
                }
                catch (Exception ex)
                {
                    log.Error("Exception copying call " + strSrcCallID + " from " + strSrcCallFolder + " to " + m_strCallsFolder + " - " + ex.Message);
                    log.Debug(ex.StackTrace.ToString());
                    bSuccess = false;
                }
            }

            return bSuccess;
        } // CopyCall

        /// <summary>
        /// Removes the call from the in-memory list, then deletes its audio file, using the pending
        /// ID_ name when bOrphanedCall is set. If the ID is not listed, no file is touched and true
        /// is returned. Returns false only when the delete throws, and by then the list entry is
        /// already gone.
        /// </summary>
        public bool RemoveCall(string strCallID, bool bOrphanedCall)
        {
            bool bSuccess = false;

            // Remove the call from the list of call details
            if (m_lstCallDetails != null)
            {
                bool bFoundCallToRemove = false;

                for (int ii = 0; ii < m_lstCallDetails.Count; ii++)
                {
                    // Convert.ToUInt32 runs for each entry, so a non-numeric ID throws out of this
                    // method when the list is not empty.
                    if (m_lstCallDetails[ii].uiCallID == Convert.ToUInt32(strCallID))
                    {
                        m_lstCallDetails.Remove(m_lstCallDetails[ii]);
                        ii--;
                        bFoundCallToRemove = true;
                        break;
                    }
                }

                if (bFoundCallToRemove)
                {
                    // Also remove the call audio file
                    string strCallDataFile = m_strCallsFolder + "\\" + strCallID;
                    if (bOrphanedCall)
                    {
                        strCallDataFile += "_";
                    }

                    try
                    {
                        File.Delete(strCallDataFile);
                        bSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception removing call data file associated with call ID: " + strCallID + " - " + ex.Message);
                    }
                }
                else
                {
                    // Couldn't find the call - which is might be a good thing ;)
                    log.Warn("Attempt to delete a call that doesn't exist");
                    bSuccess = true;
                }
            }

            return bSuccess;
        } // RemoveCall

        /// <summary>
        /// Closes the call being written and renames ID_ to ID, which makes it readable by
        /// ReadCallVersion and ReadCallData and no longer an orphan. Does nothing when no call was
        /// opened. A failed rename is only logged and leaves the file under its pending name.
        /// </summary>
        public void FinishCall(string strCallID)
        {
            if (m_callDataBinaryWriter != null)
            {
                try
                {
                    // Close the binary writer - this will also close the file stream
                    m_callDataBinaryWriter.Close();

                    string strCallDataFile = m_strCallsFolder + "\\" + strCallID;
                    File.Move(strCallDataFile + "_", strCallDataFile);
                }
                catch (Exception ex)
                {
                    log.Error("Exception renaming call file - " + ex.Message);
                }
            }
        } // FinishCall

        public int GetNumCallFiles()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(m_strCallsFolder);
            // Counts every file in Calls, pending ID_ files included. A missing folder makes
            // GetFiles throw.
            return (dirInfo.GetFiles().Length);
        } // GetNumCallFiles

        /// <summary>
        /// Cleans up pending ID_ files left by calls that never reached FinishCall. With
        /// bJustCallFiles, only the files are deleted; a Delete that throws propagates to the
        /// caller. Otherwise each ID goes through RemoveCall, and the loop stops at the first
        /// failure. A pending file whose ID is not in the details list makes RemoveCall return true
        /// without deleting it, so that file remains.
        /// </summary>
        public bool RemoveOrphanedCalls(bool bJustCallFiles)
        {
            bool bSuccess = true;

            DirectoryInfo dirInfo = new DirectoryInfo(m_strCallsFolder);
            // Read out all the files ending in _ - these are the ones that we want to remove

            foreach (FileInfo callFile in dirInfo.GetFiles("*_"))
            {
                if (bJustCallFiles)
                {
                    // Just want to remove the call file
                    File.Delete(callFile.FullName);
                }
                else
                {
                    // Example: the file "1234_" yields ID "1234", which is removed from the list,
                    // and "1234_" is deleted.
                    bSuccess = RemoveCall(callFile.Name.Substring(0, callFile.Name.Length - 1), true);
                }

                if (!bSuccess)
                {
                    break;
                }
            }

            return bSuccess;
        } // RemoveOrphanedCalls

        /// <summary>
        /// Appends every file name in Calls to the caller's list without clearing it. Pending names
        /// still end in an underscore.
        /// </summary>
        public void GetCallsList(ref List<string> lstCalls)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(m_strCallsFolder);
            foreach (FileInfo callFile in dirInfo.GetFiles())
            {
                lstCalls.Add(callFile.Name);
            }
        } // GetCallsList

        /// <summary>
        /// Returns "" when the key is missing or no workspace is set. A value longer than 254
        /// characters comes back cut off by the 255-character buffer.
        /// </summary>
        public string ReadWorkspaceConfigLine(string strSection, string strKeyName)
        {
            StringBuilder szRetValue = new StringBuilder(255);
            string strReturn = "";

            if (m_strWorkspaceConfigFile != "")
            {
                GetPrivateProfileString(strSection, strKeyName, "", szRetValue, 255, m_strWorkspaceConfigFile);
                strReturn = szRetValue.ToString();
            }

            return strReturn;
        } // ReadWorkspaceConfigLine

        /// <summary>
        /// Reads from strWorkspaceFile, which can be any workspace's INI. The guard still checks
        /// this instance's own config path, so ConstructWorkspace must have run first.
        /// </summary>
        public string ReadWorkspaceConfigLine(string strSection, string strKeyName, string strWorkspaceFile)
        {
            StringBuilder szRetValue = new StringBuilder(255);
            string strReturn = "";

            if (m_strWorkspaceConfigFile != "")
            {
                GetPrivateProfileString(strSection, strKeyName, "", szRetValue, 255, strWorkspaceFile);
                strReturn = szRetValue.ToString();
            }

            return strReturn;
        } // ReadWorkspaceConfigLine

        /// <summary>
        /// Returns the section's entries as "key=value" strings by reading up to 10,000 bytes of
        /// unmanaged memory and splitting on nulls. Example: entries a=1 and b=2 come back as
        /// "a=1\0b=2\0\0" with a count of 8. Reading 7 bytes drops the last terminator, and the
        /// split yields {"a=1","b=2"}. A missing section or workspace yields a single empty string.
        /// </summary>
        public string[] ReadWorkspaceConfigSection(string strSection)
        {
            StringBuilder strBuilder = new StringBuilder();

            if (m_strWorkspaceConfigFile != "")
            {
                // Read out the whole section as a block of memory
                const int CONFIG_MEM_BLOCK = 10000;
                IntPtr secMem = Marshal.AllocCoTaskMem(CONFIG_MEM_BLOCK);
                try
                {
                    int iCount = GetPrivateProfileSection(strSection, secMem, CONFIG_MEM_BLOCK, m_strWorkspaceConfigFile);
                    for (int ii = 0; ii < iCount-1; ii++)       // Count is count of bytes read. Need to be wary of the null byte on the end
                    {
                        strBuilder.Append((char)Marshal.ReadByte(secMem, ii));
                    }
                }
                finally
                {
                    // Freed in finally so the block is released even if the call or the read
                    // throws.
                    Marshal.FreeCoTaskMem(secMem);
                }
            }

            return strBuilder.ToString().Split('\x00');
        } // ReadWorkspaceConfigSection

        /// <summary>
        /// Creates Workspace.ini, the section or the key as needed. Does nothing before a workspace
        /// path is set, and the API's result is not checked.
        /// </summary>
        public void WriteWorkspaceConfigLine(string strSection, string strKeyName, string strValue)
        {
            if (m_strWorkspaceConfigFile != "")
            {
                WritePrivateProfileString(strSection, strKeyName, strValue, m_strWorkspaceConfigFile);
            }
        } // WriteWorkspaceConfigLine

        /// <summary>
        /// Replaces seven characters with numeric character references. "&amp;" is replaced first
        /// so the ampersands added by the later replacements are not escaped again. Example: "a;b"
        /// becomes "a&amp;#59;b". A null input throws NullReferenceException.
        /// </summary>
        public string EscapeString(string strUnescaped)
        {
            // We don't want certain chars in our strings, so they need to be replaced with escaped chars
            return strUnescaped.Replace("&", "&#38").Replace(";", "&#59;").Replace("+", "&#43;").Replace("\\", "&#92;").Replace("'", "&#39").Replace("\"", "&#34;").Replace("|", "&#124;");
        } // EscapeString

        // Callback for the progress of the files being copied
        public delegate void DuplicateWSCallbackType(bool bError, bool bComplete);

        // Types we want to use
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CallDetails
        {
            /// <summary>
            /// Numeric call ID, matched against the decimal strings passed to GetCallDetails,
            /// RemoveCall and RestrictCallDetailsTo.
            /// </summary>
            public uint uiCallID;
            /// <summary>
            /// WriteCallDetails and UpdateCallDetailsField index callField up to this value.
            /// </summary>
            public uint uiNumFields;
            public CallField[] callField;
        } // CallDetails
        /// <summary>
        /// WriteCallDetails writes Calls.dat field by field, not from this struct's memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CallField
        {
            public int iFieldID;
            /// <summary>
            /// Stored in Calls.dat as a length-prefixed string. A null here makes
            /// BinaryWriter.Write throw in WriteCallDetails, and the same holds for szFieldData.
            /// </summary>
            public string szFieldName;
            public string szFieldData;
        } // CallField
    }
}

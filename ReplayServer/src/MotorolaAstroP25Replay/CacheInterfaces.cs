using System;

namespace MotorolaAstroP25Replay
{
    public interface ILockableFile
    {
        FileIdentifier FileIdentifier { get; }
        /// <summary>
        /// A lockable file exposes one stream for reading and one for appending. The modification
        /// time also decides garbage collection.
        /// </summary>
        System.IO.Stream OpenStreamForReading();
        System.IO.Stream OpenStreamForAppending();
        void UpdateFileModificationTime();
        void DeleteFile();
    }

    public interface ICacheFileIo
    {
        /// <summary>
        /// Gets the lockable file object
        /// </summary>
        ILockableFile LockableFile { get; }

        /// <summary>
        /// Gets next data of specified amount of blocks.
        /// File io object memorises its position in the file and reads next.
        /// </summary>
        /// <param name="numberOfBlocks">number of blocks to read</param>
        /// <returns>Byte array of blocks read.</returns>
        byte[] GetNextData(int numberOfBlocks);
        /// <summary>
        /// Each appended block is written after the existing data. GetNextData reads forward from a
        /// stored position.
        /// </summary>
        void AppendDataBlock(byte[] decoded);

        /// <summary>
        /// Updates the file modification time - used to bump up the files life
        /// in the context of the garbage collection
        /// </summary>
        void UpdateFileModificationTime();

        /// <summary>
        /// Delete the file that backs this data
        /// </summary>
        void DeleteFile();
    }

    public interface ICacheGarbageCollector
    {
        /// <summary>
        /// This removes cached files as needed, judged by modification time.
        /// </summary>
        void RemoveAsNeeded();
    }
}

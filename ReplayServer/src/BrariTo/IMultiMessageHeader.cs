/*
 * Interface for message headers carrying total and per-message item counts.
 */
namespace BrariTo
{
    public interface IMultiMessageHeader
    {
        uint TotalItemsForTheEntireMessage { get; set; }
        uint ItemsForThisMessageOnly { get; set; }

    }
}

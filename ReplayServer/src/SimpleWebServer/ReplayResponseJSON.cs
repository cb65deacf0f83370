/*
 * Pairs a numeric response code with a JSON body string.
 */
namespace SimpleWebServer
{
    public struct ReplayResponseJSON
    {
        public int responseCode;
        public string jsonString;
    }
}

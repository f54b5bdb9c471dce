/*
 * Progress payload that pairs a message with an Append flag; the one-argument constructor leaves
 * Append false.
 */
namespace WELSATRA.Service
{
    public class UserState
    {
        public bool Append { get; set; }
        public string Message { get; set; }

        public UserState(string message)
        {
            this.Message = message;
        }

        public UserState(string message, bool append)
        {
            this.Append = append;
            this.Message = message;
        }
    }
}

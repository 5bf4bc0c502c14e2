/*
 * Plain holder for a request token and its secret, with no logic of its own.
 */
namespace Twitter
{
    public class RequestTokenResponse
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }
}

/*
 * Plain holder for an access token, its secret, and the account's user id and screen name, with no
 * logic of its own.
 */
namespace Twitter
{
    public class AccessTokenResponse
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string UserId { get; set; }
        public string ScreenName { get; set; }
    }
}

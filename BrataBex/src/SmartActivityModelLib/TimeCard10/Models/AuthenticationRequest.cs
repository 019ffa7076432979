/*
 * Internal holder for a username and password pair, both set through the constructor.
 */
namespace SmartActivityModelLib.TimeCard10.Models {
    class AuthenticationRequest {
        public string Username { get; set; }

        public string Password { get; set; }

        public AuthenticationRequest(string username, string password) {
            Username = username;
            Password = password;
        }
    }
}

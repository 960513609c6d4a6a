/*
 * Checks sign-in through AuthorizationService. Against the shared API server, a wrong password
 * must leave both the result and the service signed out, and the right one must return the user
 * and sign the service in. Empty e-mail or password must be refused without touching the client or
 * storage.
 */
using FenleDor.Authorization;
using FenleDor.Net;
using FenleDor.Tests.TestSupport;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.Services
{
    /// <summary>
    /// Runs with the other tests in the API server collection.
    /// </summary>
    [Collection(ApiServerCollection.Name)]
    public class SignInTests
    {
        [Fact]
        public async Task CredentialsAreCheckedByTheApi()
        {
            using (var storage = new TempStorage())
            {
                var auth = new AuthorizationService(new HttpApiClient(new DefaultHttpClientFactory(), storage), storage);

                // This password differs from the accepted one only by a trailing letter, so the
                // refusal comes from the server's credential check.
                var wrong = await auth.AuthorizeCredentials("amira@harbourside.example", "correct horses");
                Assert.False(wrong.IsAuthorized);
                Assert.Equal("E-mail address or password is incorrect.", wrong.ErrorMessage.Message);
                Assert.False(auth.IsAuthorized);

                var right = await auth.AuthorizeCredentials("amira@harbourside.example", "correct horse");
                Assert.True(right.IsAuthorized);
                Assert.Equal("Amira", right.User.FirstName);
                // The account for these credentials is a student at a managed school, and the
                // result must carry that.
                Assert.True(right.User.IsStudentWithManagedSchool);
                Assert.True(auth.IsAuthorized);
            }
        }

        [Theory]
        [InlineData("", "correct horse")]
        [InlineData("amira@harbourside.example", "")]
        public async Task EmptyFieldsAreRefusedBeforeAnyRequest(string email, string password)
        {
            // Without a client or storage any request would throw.
            var result = await new AuthorizationService(null, null).AuthorizeCredentials(email, password);

            Assert.False(result.IsAuthorized);
            Assert.False(string.IsNullOrEmpty(result.ErrorMessage.Message));
        }
    }
}

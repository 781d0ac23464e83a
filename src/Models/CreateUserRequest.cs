/*
 * Admin user data plus a Password string, inheriting every AdminUser property including Role.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class CreateUserRequest : AdminUser
    {
        public string Password { get; set; }
    }
}

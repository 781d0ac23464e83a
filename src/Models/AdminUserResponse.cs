/*
 * Response wrapper holding a single AdminUser under User.
 */
namespace BRIVATIA.Bend.Shared.Models
{
    public class AdminUserResponse
    {
        public AdminUser User { get; set; }

        public AdminUserResponse(AdminUser user)
        {
            User = user;
        }
    }
}

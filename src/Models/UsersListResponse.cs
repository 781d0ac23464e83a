/*
 * Response wrapping a sequence of AdminUser entries given to the constructor.
 */
using System.Collections.Generic;

namespace BRIVATIA.Bend.Shared.Models
{
    public class UsersListResponse
    {
        public IEnumerable<AdminUser> Users { get; set; }

        public UsersListResponse(IEnumerable<AdminUser> users)
        {
            Users = users;
        }
    }
}

namespace GoldSmith.Core
{
    /// <summary>The signed-in user, set by the sign-in window.</summary>
    public static class AppSession
    {
        /// <summary>
        /// Stays 0 until sign-in sets it. ApplicationDbContext.SaveChanges writes this value into
        /// CreatedBy and UpdatedBy.
        /// </summary>
        public static int UserId { get; set; }
        public static string? UserRole { get; set; }
    }
}

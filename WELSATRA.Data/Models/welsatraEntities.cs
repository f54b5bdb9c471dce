/*
 * Entity Framework context that takes its connection string, named welsatraEntities, from
 * configuration and exposes the Accounts and Logs sets.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace WELSATRA.Data.Models
{
    public class welsatraEntities : DbContext
    {
        public welsatraEntities()
            : base("name=welsatraEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here means the model must come from the mapping metadata named in the
            // connection string. A plain code-first connection fails when the model is built.
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<Account> Accounts { get; set; }
        public DbSet<Log> Logs { get; set; }
    }
}

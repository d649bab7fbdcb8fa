/*
 * Entity Framework context that opens the database named by the DatabaseEntities connection-string
 * entry and exposes sticky-note rows for the windows to query and save.
 */
namespace Sticky_Notes
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class DatabaseEntities : DbContext
    {
        public DatabaseEntities()
            : base("name=DatabaseEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here blocks Code First model building, so the mapping must come from an
            // existing model.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<TableSticky_Note> TableSticky_Note { get; set; }
    }
}

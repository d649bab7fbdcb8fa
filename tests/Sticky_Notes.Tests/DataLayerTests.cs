/*
 * Checks the data layer without opening a database: the constructor switches off the context's
 * initializer, then one test turns the notes query into SQL text and checks it, and the other asks
 * the context for its table-creation script and checks each column.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Xunit;

namespace Sticky_Notes.Tests
{
    /// <summary>
    /// No SQL Server runs here, so the data layer is checked without a connection: the program's
    /// model and config are loaded, and the SQL they give is read.
    /// </summary>
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            // Passing null turns off the initializer for this context type, so creating a context
            // does not try to create or check a database.
            Database.SetInitializer<DatabaseEntities>(null);
        }

        [Fact]
        public void LoadDataQueryReadsEveryColumnPinnedFirst()
        {
            using (DatabaseEntities entities = new DatabaseEntities())
            {
                // The query of MainWindow.loadData.
                string sql = entities.TableSticky_Note.OrderByDescending(x => x.isPinned).ToString();

                Assert.Contains("FROM [dbo].[TableSticky_Note]", sql);
                // Each column must appear in its aliased form, so the query has to select every
                // column listed here.
                foreach (string column in new[] { "Id", "content", "ink_canvas", "date", "background", "isPinned", "mod" })
                    Assert.Contains(".[" + column + "] AS [" + column + "]", sql);
                // The \w+ accepts any table alias in the generated SQL; only the isPinned column
                // and DESC are fixed.
                Assert.Matches(@"ORDER BY \[\w+\]\.\[isPinned\] DESC", sql);
            }
        }

        [Fact]
        public void FirstStartCreatesTheNotesTable()
        {
            using (DatabaseEntities entities = new DatabaseEntities())
            {
                // The cast reaches the underlying ObjectContext, whose CreateDatabaseScript
                // returns the table DDL built from the model.
                string script = ((IObjectContextAdapter)entities).ObjectContext.CreateDatabaseScript();

                Assert.Contains("create table [dbo].[TableSticky_Note]", script);
                Assert.Contains("[Id] [int] not null identity", script);
                Assert.Contains("[content] [nvarchar](max) null", script);
                Assert.Contains("[ink_canvas] [varbinary](max) null", script);
                Assert.Contains("[date] [datetime] null", script);
                Assert.Contains("[background] [nvarchar](max) null", script);
                Assert.Contains("[isPinned] [bit] not null", script);
                Assert.Contains("[mod] [int] not null", script);
                Assert.Contains("primary key ([Id])", script);
            }
        }
    }
}

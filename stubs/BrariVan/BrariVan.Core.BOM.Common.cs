// Stand-in for the maker's business and data layer (BrariVan.Core.BOM.Common): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Data;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Common
{
    /// <summary>A saved view (grid, pivot or chart layout) of a view key: a row of the saved_view table.</summary>
    public class GridView
    {
        public GridView()
        {
            Id = -1;
            LinkedViewId = -1;
            MetaDataId = -1;
            OwnerId = -1;
            VersionNumber = 1;
            Type = ViewType.User;
            RenderType = ViewDisplayType.Chart;
        }

        public int Id { get; set; }
        public int LinkedViewId { get; set; }
        public string Name { get; set; }
        public string Module { get; set; }
        /// <summary>A <see cref="ViewType"/>: System or User.</summary>
        public object Type { get; set; }
        /// <summary>A <see cref="ViewDisplayType"/>: Chart or Pivot.</summary>
        public object RenderType { get; set; }
        public string ViewKey { get; set; }
        /// <summary>The table of the view: for KPI views the table of its DashboardViewDefinition.</summary>
        public string TableName { get; set; }
        public int MetaDataId { get; set; }
        /// <summary>The technician owning a user view; -1 for system views.</summary>
        public int OwnerId { get; set; }
        public bool IsSystemDefault { get; set; }
        public int VersionNumber { get; set; }
        public int DisplayOrder { get; set; }
        /// <summary>The saved layout (XML); null or empty: the default layout of the view's definition.</summary>
        public string Layout { get; set; }

        /// <summary>Reads the saved views of a view key that a technician sees: the system views and his own.</summary>
        public static GridViewCollection Load(DBSession session, string viewKey, int technicianId)
        {
            return Read(session.Query(
                "SELECT * FROM saved_view WHERE view_key = @p0 AND (owner_id IS NULL OR owner_id = @p1) " +
                "ORDER BY display_order, id", viewKey, technicianId));
        }

        /// <summary>Reads a saved view by its id (null when there is none).</summary>
        public static GridView Load(DBSession session, int id)
        {
            GridViewCollection views = Read(session.Query("SELECT * FROM saved_view WHERE id = @p0", id));
            return views.Count > 0 ? views[0] : null;
        }

        /// <summary>Inserts the view (Id -1; Id is set) or updates it; SaveChanges commits.</summary>
        public void Save(DBSession session)
        {
            object[] values =
            {
                ViewKey, Module, Name, Convert.ToString(Type), Convert.ToString(RenderType), TableName, MetaDataId,
                LinkedViewId, OwnerId == -1 ? null : (object)OwnerId, IsSystemDefault, VersionNumber, DisplayOrder,
                Layout, Id
            };
            if (Id == -1)
            {
                session.Execute(
                    "INSERT INTO saved_view (view_key, module, name, view_type, render_type, table_name, metadata_id, " +
                    "linked_view_id, owner_id, is_system_default, version_number, display_order, layout) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)", values);
                Id = (int)session.LastInsertId;
            }
            else
            {
                session.Execute(
                    "UPDATE saved_view SET view_key = @p0, module = @p1, name = @p2, view_type = @p3, render_type = @p4, " +
                    "table_name = @p5, metadata_id = @p6, linked_view_id = @p7, owner_id = @p8, is_system_default = @p9, " +
                    "version_number = @p10, display_order = @p11, layout = @p12 WHERE id = @p13", values);
            }
        }

        /// <summary>Deletes a saved view; SaveChanges commits.</summary>
        public static void Delete(DBSession session, int id)
        {
            session.Execute("DELETE FROM saved_view WHERE id = @p0", id);
        }

        private static GridViewCollection Read(DataTable table)
        {
            GridViewCollection views = new GridViewCollection();
            foreach (DataRow row in table.Rows)
            {
                GridView view = new GridView();
                view.Id = Convert.ToInt32(row["id"]);
                view.ViewKey = Convert.ToString(row["view_key"]);
                view.Module = Convert.ToString(row["module"]);
                view.Name = Convert.ToString(row["name"]);
                view.Type = Enum.Parse(typeof(ViewType), Convert.ToString(row["view_type"]));
                view.RenderType = Enum.Parse(typeof(ViewDisplayType), Convert.ToString(row["render_type"]));
                view.TableName = row["table_name"] as string;
                view.MetaDataId = Convert.ToInt32(row["metadata_id"]);
                view.LinkedViewId = Convert.ToInt32(row["linked_view_id"]);
                view.OwnerId = row["owner_id"] == DBNull.Value ? -1 : Convert.ToInt32(row["owner_id"]);
                view.IsSystemDefault = Convert.ToInt32(row["is_system_default"]) != 0;
                view.VersionNumber = Convert.ToInt32(row["version_number"]);
                view.DisplayOrder = Convert.ToInt32(row["display_order"]);
                view.Layout = row["layout"] as string;
                views.Add(view);
            }
            return views;
        }
    }

    public class GridViewCollection : List<GridView>
    {
    }

}

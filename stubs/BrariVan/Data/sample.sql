-- Sample data of the stand-in database. Dates are relative to the moment the database is created, so the
-- work orders always spread over the last twelve months.

-- Technicians: Alex Morgan is the administrator the program signs in by default; Jordan Lee is not.
INSERT INTO technician (id, principal_name, full_name, email, is_administrator, auto_refresh_home_page, auto_refresh_interval) VALUES
    (1, 'amorgan', 'Alex Morgan',  'amorgan@brarivan.example', 1, 1, 5),
    (2, 'jlee',    'Jordan Lee',   'jlee@brarivan.example',    0, 0, 15),
    (3, 'spatel',  'Sam Patel',    'spatel@brarivan.example',  0, 1, 30),
    (4, 'mgarcia', 'Maria Garcia', 'mgarcia@brarivan.example', 0, 0, 10),
    (5, 'cnguyen', 'Chris Nguyen', 'cnguyen@brarivan.example', 0, 0, 10);

-- Administrators may do everything; the others what is granted here.
INSERT INTO technician_permission (technician_id, domain, permission) VALUES
    (2, 'Dashboard', 'ViewAll'),
    (3, 'Dashboard', 'ViewAll');

INSERT INTO announcement (message, created_date, created_by, expiration_date, visible_in_self_service) VALUES
    ('The mail server will be restarted on Saturday at 22:00; expect a short outage.',
        datetime('now', 'localtime', '-2 days'), 1, datetime('now', 'localtime', '+5 days'), 1),
    ('New laptops have arrived: please book your imaging slot with the service desk.',
        datetime('now', 'localtime', '-1 days'), 2, datetime('now', 'localtime', '+14 days'), 0),
    ('Barcode scanners on floor 3 have new batteries.',
        datetime('now', 'localtime', '-6 hours'), 1, datetime('now', 'localtime', '+2 days'), 0),
    ('Last month''s printer survey is closed. Thank you!',
        datetime('now', 'localtime', '-40 days'), 3, datetime('now', 'localtime', '-10 days'), 0);

-- 160 work orders opened over the last twelve months; most older ones are closed.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 160),
w(i, age) AS (SELECT i, (i * 53) % 360 FROM n)
INSERT INTO work_order (id, subject, status, priority, category, technician_id, open_date, close_date)
SELECT i,
       CASE i % 6 WHEN 0 THEN 'Replace failing disk' WHEN 1 THEN 'Install software update' WHEN 2 THEN 'VPN connection drops'
                  WHEN 3 THEN 'Mailbox over quota' WHEN 4 THEN 'Printer jams' ELSE 'Reset account password' END,
       CASE WHEN age > 30 AND i % 5 <> 0 THEN 'Closed'
            ELSE CASE i % 3 WHEN 0 THEN 'Open' WHEN 1 THEN 'In Progress' ELSE 'On Hold' END END,
       CASE i % 7 WHEN 0 THEN 'Critical' WHEN 1 THEN 'High' WHEN 2 THEN 'High' WHEN 3 THEN 'Medium'
                  WHEN 4 THEN 'Medium' ELSE 'Low' END,
       CASE i % 6 WHEN 0 THEN 'Hardware' WHEN 1 THEN 'Software' WHEN 2 THEN 'Network'
                  WHEN 3 THEN 'Email' WHEN 4 THEN 'Printing' ELSE 'Accounts' END,
       CASE WHEN i % 11 = 0 THEN NULL ELSE 1 + (i * 3) % 5 END,
       datetime('now', 'localtime', 'start of day', '-' || age || ' days', '+' || (8 + i % 9) || ' hours'),
       CASE WHEN age > 30 AND i % 5 <> 0
            THEN datetime('now', 'localtime', 'start of day', '-' || age || ' days', '+' || (1 + (i * 7) % 20) || ' days', '+' || (9 + i % 8) || ' hours')
       END
FROM w;

INSERT INTO device_type (name, barcode_valid) VALUES
    ('Workstation', 1), ('Laptop', 1), ('Server', 1), ('Printer', 1), ('Unknown', 0);

-- 60 assets: two thirds found by discovery, half scanned by barcode; a quarter still new (not reconciled).
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 60)
INSERT INTO asset (id, name, device_type, serial_number, barcode, discovered_date, last_discovered_date,
                   barcode_date, last_scanned_date, reconciled, audit_count, first_audit_date, last_audit_date)
SELECT i,
       CASE i % 5 WHEN 0 THEN 'PRN-' WHEN 1 THEN 'WS-' WHEN 2 THEN 'LT-' WHEN 3 THEN 'SRV-' ELSE 'DEV-' END || printf('%03d', i),
       CASE i % 5 WHEN 0 THEN 'Printer' WHEN 1 THEN 'Workstation' WHEN 2 THEN 'Laptop' WHEN 3 THEN 'Server' ELSE 'Unknown' END,
       'SN' || printf('%06d', 100000 + i * 37),
       CASE WHEN i % 2 = 0 THEN 'BC' || printf('%05d', 10000 + i) END,
       CASE WHEN i % 3 <> 0 THEN datetime('now', 'localtime', '-' || (150 + (i * 11) % 200) || ' days') END,
       CASE WHEN i % 3 <> 0 THEN datetime('now', 'localtime', '-' || ((i * 17) % 140) || ' days') END,
       CASE WHEN i % 2 = 0 THEN datetime('now', 'localtime', '-' || (150 + (i * 13) % 200) || ' days') END,
       CASE WHEN i % 2 = 0 THEN datetime('now', 'localtime', '-' || ((i * 19) % 140) || ' days') END,
       CASE WHEN i % 4 = 0 THEN 0 ELSE 1 END,
       i % 6,
       CASE WHEN i % 6 > 0 THEN datetime('now', 'localtime', '-' || (20 * (i % 6) + i) || ' days') END,
       CASE WHEN i % 6 > 0 THEN datetime('now', 'localtime', '-' || i || ' days') END
FROM n;

-- KPI view definitions over the work orders: a point-in-time backlog (top N, drill across to the work
-- orders by their id) and a trend over the open date.
INSERT INTO kpi_definition (table_name, module, kpi_type, is_top_n, top_n, drill_across_view, drill_across_key_field,
                            default_dimension, default_measure, default_time_slice) VALUES
    ('WorkOrderBacklog', 'Help Desk', 'PointInTime', 1, 10, 'WorkOrderDrillAcross', 'WorkOrderId',
        'Priority', 'OpenWorkOrders', 'None'),
    ('WorkOrderTrend', 'Help Desk', 'Trending', 0, 10, NULL, NULL,
        'OpenMonth', 'WorkOrdersOpened', 'Last12Months');

INSERT INTO kpi_dimension (table_name, field_name, label_id, is_time_slice, sort_order) VALUES
    ('WorkOrderBacklog', 'WorkOrderId', 9101, 0, 1),
    ('WorkOrderBacklog', 'Status',      9102, 0, 2),
    ('WorkOrderBacklog', 'Priority',    9103, 0, 3),
    ('WorkOrderBacklog', 'Category',    9104, 0, 4),
    ('WorkOrderBacklog', 'Technician',  9105, 0, 5),
    ('WorkOrderTrend',   'Status',      9102, 0, 1),
    ('WorkOrderTrend',   'Priority',    9103, 0, 2),
    ('WorkOrderTrend',   'Category',    9104, 0, 3),
    ('WorkOrderTrend',   'Technician',  9105, 0, 4),
    ('WorkOrderTrend',   'OpenMonth',   9107, 0, 5),
    ('WorkOrderTrend',   'OpenDate',    9106, 1, 6);

INSERT INTO kpi_measure (table_name, field_name, aggregated_field_name, source_field, aggregated_type, data_type, label_id, sort_order) VALUES
    ('WorkOrderBacklog', 'OpenWorkOrders',   'OpenWorkOrderCount', 'WorkOrderId',  'Count',       'System.Int32',  9111, 1),
    ('WorkOrderBacklog', 'DaysOpen',         'AverageDaysOpen',    'DaysOpen',     'Distinct',    'System.Double', 9112, 2),
    ('WorkOrderBacklog', 'MaxDaysOpen',      'OldestDaysOpen',     'DaysOpen',     'DistinctMax', 'System.Int32',  9113, 3),
    ('WorkOrderBacklog', 'TechnicianCount',  'TechnicianId',       'TechnicianId', 'Twist',       'System.Int32',  9114, 4),
    ('WorkOrderBacklog', 'MinDaysOpen',      'NewestDaysOpen',     'DaysOpen',     'DistinctMin', 'System.Int32',  9115, 5),
    ('WorkOrderTrend',   'WorkOrdersOpened', 'OpenedCount',        'WorkOrderId',  'Count',       'System.Int32',  9121, 1),
    ('WorkOrderTrend',   'WorkOrdersClosed', 'ClosedCount',        'Closed',       'Sum',         'System.Int32',  9122, 2),
    ('WorkOrderTrend',   'DaysToClose',      'AverageDaysToClose', 'DaysToClose',  'Distinct',    'System.Double', 9123, 3),
    ('WorkOrderTrend',   'TechnicianCount',  'TechnicianId',       'TechnicianId', 'Twist',       'System.Int32',  9114, 4);

-- The saved views of the KPI panel: a system chart and a system pivot view of each definition, one user view.
-- No layout: the default layout of the view's definition. Overdue Work Orders (the guided task "ViewDashboard"
-- ends on it) charts the age of the oldest open work order of each technician.
INSERT INTO saved_view (id, view_key, module, name, view_type, render_type, table_name, metadata_id, owner_id, display_order, layout) VALUES
    (1, 'Dashboard.KpiView', 'Help Desk', 'Open Work Orders by Priority', 'System', 'Chart', 'WorkOrderBacklog', 9201, NULL, 1, NULL),
    (6, 'Dashboard.KpiView', 'Help Desk', 'Overdue Work Orders',          'System', 'Chart', 'WorkOrderBacklog', 9205, NULL, 2,
        '<ChartLayout version="1"><Chart><SeriesTemplate view="SideBySideBarSeriesView" argumentDataMember="Technician">' ||
        '<ValueDataMember name="MaxDaysOpen" /></SeriesTemplate></Chart></ChartLayout>'),
    (2, 'Dashboard.KpiView', 'Help Desk', 'Work Order Backlog Analysis',  'System', 'Pivot', 'WorkOrderBacklog', 9202, NULL, 3, NULL),
    (3, 'Dashboard.KpiView', 'Help Desk', 'Work Orders Opened by Month',  'System', 'Chart', 'WorkOrderTrend',   9203, NULL, 4, NULL),
    (4, 'Dashboard.KpiView', 'Help Desk', 'Work Order Trend Analysis',    'System', 'Pivot', 'WorkOrderTrend',   9204, NULL, 5, NULL),
    (5, 'Dashboard.KpiView', 'Help Desk', 'My Open Work Orders',          'User',   'Chart', 'WorkOrderBacklog', -1,   1,    6, NULL);

-- The user view's saved chart (the chart stand-in's layout XML): Alex Morgan's open work orders by category, stacked
-- by priority.
UPDATE saved_view SET layout =
'<ChartLayout version="1" type="BrariVan.Application.TechnicianClient.AddIn.Dashboard.BrariVanXtraChartControl">
  <Properties>
    <Property name="Filter">
      <FilterParameter><Type>Equal</Type><FieldName>Technician</FieldName><Values><string>Alex Morgan</string></Values></FilterParameter>
    </Property>
    <Property name="FilterString" value="Technician = Alex Morgan" />
    <Property name="Type" value="User" />
    <Property name="ViewCaption" value="My Open Work Orders" />
    <Property name="TableName" value="WorkOrderBacklog" />
    <Property name="Module" value="Help Desk" />
  </Properties>
  <Chart seriesDataMember="Priority">
    <SeriesTemplate view="StackedBarSeriesView" argumentDataMember="Category" sorting="Ascending" labelVisible="False">
      <ValueDataMember name="OpenWorkOrders" />
    </SeriesTemplate>
  </Chart>
</ChartLayout>'
WHERE id = 5;

-- The words of a chart view's description line ("<measure> grouped by <groupings>"), which puts spaces around them.
INSERT INTO label (metadata_id, data_type, text) VALUES
    (4891, 'AGN', 'grouped by'),
    (4893, 'AGN', 'and');

INSERT INTO resource_string (key, text) VALUES
    ('BrariVanChartControl.ChartType.Bar',           'Bar'),
    ('BrariVanChartControl.ChartType.StackedBar',    'Stacked Bar'),
    ('BrariVanChartControl.ChartType.SideBySideBar', 'Side-by-Side Bar'),
    ('BrariVanChartControl.ChartType.Pie',           'Pie');

-- Label texts the add-in reads by metadata id without a default text.
INSERT INTO label (metadata_id, text) VALUES
    (539,  'Home Page'),
    (692,  'Please Wait'),
    (1001, 'Help Desk'),
    (1002, 'Manage Views...'),
    (1003, 'Save Current View'),
    (1004, 'Save Current View As...'),
    (1005, 'Abandon Changes to Current View'),
    (1006, 'Refresh'),
    (1007, 'System Views'),
    (1008, 'Public Views'),
    (1009, 'Point in Time'),
    (1010, 'Trending'),
    (1011, 'Current View'),
    (1151, 'Copy to Clipboard'),
    (1154, 'Show Title'),
    (1155, 'Show X Axis Label'),
    (1156, 'Show Y Axis Label'),
    (1157, 'Show Legend'),
    (1158, 'Rotate'),
    (1358, 'Dashboard'),
    (1359, 'Home Page'),
    (1367, 'Dashboard'),
    (2348, 'Refresh Data'),
    (3373, 'Announcement'),
    (3374, 'announcement'),
    (3377, 'Add Announcement'),
    (3391, 'Posted {0:g} by {1}'),
    (3392, 'Delete'),
    (3754, 'See Also'),
    (3878, 'View Dashboard'),
    -- The steps of the guided task "ViewDashboard": caption, description, instructions.
    (3879, 'View the Dashboard'),
    (3880, 'The view bar above the KPI lists the saved views by module.'),
    (3881, 'Click the Current View menu of the view bar.'),
    (3882, 'Choose the module'),
    (3883, 'Each module lists its system views and your own views.'),
    (3884, 'Point to Help Desk.'),
    (3885, 'Open the system views'),
    (3886, 'System views are grouped into point-in-time and trending views.'),
    (3887, 'Point to System Views.'),
    (3888, 'Select the KPI'),
    (3889, 'Overdue Work Orders charts how long the oldest open work order of each technician has waited.'),
    (3890, 'Click Overdue Work Orders.'),
    (4739, 'Print Preview'),
    (4845, 'Configure Discovery'),
    (4846, 'Discover Assets Now'),
    (4847, 'Configuration Wizard'),
    (4848, 'Administration Console'),
    (4849, 'User Preferences'),
    (4850, 'Lookup Tables'),
    -- KPI dimension and measure names
    (9101, 'Work Order'),
    (9102, 'Status'),
    (9103, 'Priority'),
    (9104, 'Category'),
    (9105, 'Technician'),
    (9106, 'Open Date'),
    (9107, 'Open Month'),
    (9111, 'Open Work Orders'),
    (9112, 'Average Days Open'),
    (9113, 'Oldest Open (Days)'),
    (9114, 'Technicians'),
    (9115, 'Newest Open (Days)'),
    (9121, 'Work Orders Opened'),
    (9122, 'Work Orders Closed'),
    (9123, 'Average Days to Close'),
    -- system view names
    (9201, 'Open Work Orders by Priority'),
    (9202, 'Work Order Backlog Analysis'),
    (9203, 'Work Orders Opened by Month'),
    (9204, 'Work Order Trend Analysis'),
    (9205, 'Overdue Work Orders');

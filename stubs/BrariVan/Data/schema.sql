-- Schema of the sample database behind the stand-in of the maker's data layer (DBSession, Dashboard,
-- Administration and Inventory services). Loaded into a new database file, then sample.sql.

-- Localization: label texts by metadata id, resource strings by key.
CREATE TABLE label (
    metadata_id INTEGER NOT NULL,
    data_type   TEXT    NOT NULL DEFAULT 'Label',
    text        TEXT    NOT NULL,
    PRIMARY KEY (metadata_id, data_type)
);

CREATE TABLE resource_string (
    key  TEXT PRIMARY KEY,
    text TEXT NOT NULL
);

-- Technicians (the signed-in user is one of them) and what they may do besides administrators.
CREATE TABLE technician (
    id                       INTEGER PRIMARY KEY,
    principal_name           TEXT    NOT NULL UNIQUE,
    full_name                TEXT    NOT NULL,
    email                    TEXT,
    is_administrator         INTEGER NOT NULL DEFAULT 0,
    auto_refresh_home_page   INTEGER NOT NULL DEFAULT 0,
    auto_refresh_interval    INTEGER NOT NULL DEFAULT 10   -- minutes
);

CREATE TABLE technician_permission (
    technician_id INTEGER NOT NULL REFERENCES technician(id),
    domain        TEXT    NOT NULL,
    permission    TEXT    NOT NULL,
    PRIMARY KEY (technician_id, domain, permission)
);

CREATE TABLE announcement (
    id                      INTEGER PRIMARY KEY,
    message                 TEXT     NOT NULL,
    created_date            DATETIME NOT NULL,
    created_by              INTEGER  NOT NULL REFERENCES technician(id),
    expiration_date         DATETIME NOT NULL,
    visible_in_self_service INTEGER  NOT NULL DEFAULT 0
);

-- Help desk.
CREATE TABLE work_order (
    id            INTEGER PRIMARY KEY,
    subject       TEXT     NOT NULL,
    status        TEXT     NOT NULL,   -- Open, In Progress, On Hold, Closed
    priority      TEXT     NOT NULL,   -- Critical, High, Medium, Low
    category      TEXT     NOT NULL,
    technician_id INTEGER  REFERENCES technician(id),
    open_date     DATETIME NOT NULL,
    close_date    DATETIME
);

-- Inventory: assets found by network discovery and/or by barcode scans; audits.
CREATE TABLE device_type (
    name          TEXT PRIMARY KEY,
    barcode_valid INTEGER NOT NULL DEFAULT 1
);

CREATE TABLE asset (
    id                   INTEGER PRIMARY KEY,
    name                 TEXT     NOT NULL,
    device_type          TEXT     NOT NULL REFERENCES device_type(name),
    serial_number        TEXT,
    barcode              TEXT,
    discovered_date      DATETIME,           -- first found by discovery (NULL: never discovered)
    last_discovered_date DATETIME,
    barcode_date         DATETIME,           -- first barcode scan (NULL: never scanned)
    last_scanned_date    DATETIME,
    reconciled           INTEGER  NOT NULL DEFAULT 0,   -- 0: new, not yet accepted into the inventory
    audit_count          INTEGER  NOT NULL DEFAULT 0,
    first_audit_date     DATETIME,
    last_audit_date      DATETIME
);

-- KPI (dashboard) view definitions: the table (or view) a KPI reads, its dimensions and measures.
CREATE TABLE kpi_definition (
    table_name             TEXT PRIMARY KEY,
    module                 TEXT    NOT NULL,
    kpi_type               TEXT    NOT NULL,   -- PointInTime, Trending
    is_top_n               INTEGER NOT NULL DEFAULT 0,
    top_n                  INTEGER NOT NULL DEFAULT 10,
    drill_across_view      TEXT,
    drill_across_key_field TEXT,
    default_dimension      TEXT    NOT NULL,
    default_measure        TEXT    NOT NULL,
    default_time_slice     TEXT    NOT NULL DEFAULT 'None'
);

CREATE TABLE kpi_dimension (
    table_name    TEXT    NOT NULL REFERENCES kpi_definition(table_name),
    field_name    TEXT    NOT NULL,
    label_id      INTEGER NOT NULL,
    is_time_slice INTEGER NOT NULL DEFAULT 0,   -- 1: the dimension the time period applies to
    sort_order    INTEGER NOT NULL DEFAULT 0,
    PRIMARY KEY (table_name, field_name)
);

CREATE TABLE kpi_measure (
    table_name            TEXT    NOT NULL REFERENCES kpi_definition(table_name),
    field_name            TEXT    NOT NULL,   -- column of the measure in chart data
    aggregated_field_name TEXT    NOT NULL,   -- column of the measure in analysis (pivot) data
    source_field          TEXT    NOT NULL,   -- column of the table that is aggregated
    aggregated_type       TEXT    NOT NULL,   -- Count, Sum, Distinct (avg), DistinctMin, DistinctMax, Twist (distinct count)
    data_type             TEXT    NOT NULL,
    label_id              INTEGER NOT NULL,
    sort_order            INTEGER NOT NULL DEFAULT 0,
    PRIMARY KEY (table_name, field_name)
);

-- Saved views (grid, pivot and chart layouts) by view key; system views have no owner.
CREATE TABLE saved_view (
    id                INTEGER PRIMARY KEY,
    view_key          TEXT    NOT NULL,
    module            TEXT    NOT NULL,
    name              TEXT    NOT NULL,
    view_type         TEXT    NOT NULL,   -- System, User
    render_type       TEXT    NOT NULL,   -- Chart, Pivot
    table_name        TEXT,
    metadata_id       INTEGER NOT NULL DEFAULT -1,
    linked_view_id    INTEGER NOT NULL DEFAULT -1,
    owner_id          INTEGER REFERENCES technician(id),
    is_system_default INTEGER NOT NULL DEFAULT 0,
    version_number    INTEGER NOT NULL DEFAULT 1,
    display_order     INTEGER NOT NULL DEFAULT 0,
    layout            TEXT                -- NULL: the default layout of the view definition
);

-- The KPI tables: views over the work orders.
CREATE VIEW WorkOrderBacklog AS
SELECT w.id AS WorkOrderId, w.status AS Status, w.priority AS Priority, w.category AS Category,
       COALESCE(t.full_name, 'Unassigned') AS Technician, w.technician_id AS TechnicianId, w.open_date AS OpenDate,
       CAST(julianday('now', 'localtime') - julianday(w.open_date) AS INTEGER) AS DaysOpen
FROM work_order w LEFT JOIN technician t ON t.id = w.technician_id
WHERE w.status <> 'Closed';

CREATE VIEW WorkOrderTrend AS
SELECT w.id AS WorkOrderId, w.status AS Status, w.priority AS Priority, w.category AS Category,
       COALESCE(t.full_name, 'Unassigned') AS Technician, w.technician_id AS TechnicianId, w.open_date AS OpenDate,
       strftime('%Y-%m', w.open_date) AS OpenMonth,
       CASE WHEN w.close_date IS NULL THEN 0 ELSE 1 END AS Closed,
       CAST(julianday(w.close_date) - julianday(w.open_date) AS INTEGER) AS DaysToClose
FROM work_order w LEFT JOIN technician t ON t.id = w.technician_id;

CREATE VIEW WorkOrderDrillAcross AS
SELECT w.id AS WorkOrderId, w.subject AS Subject, w.status AS Status, w.priority AS Priority,
       w.category AS Category, COALESCE(t.full_name, 'Unassigned') AS Technician,
       w.open_date AS OpenDate, w.close_date AS CloseDate
FROM work_order w LEFT JOIN technician t ON t.id = w.technician_id;

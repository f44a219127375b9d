-- The site's database: the tables, views and functions that Common.DataModel reads.
-- Cost is in cents, and an item without a cost has none.

create table Customers (
    CustomerId serial primary key,
    Name text not null,
    AddressLine1 text,
    AddressLine2 text,
    AddressCity text,
    AddressPostCode text);

-- A customer signs in under the account GUID, an operator under the username.
create table CustomerLogins (
    AccountGuid uuid primary key,
    CustomerId int not null references Customers,
    Password text not null);

create table OperatorLogins (
    Username text primary key,
    Password text not null);

-- One customer's batch of laundry, its bags and its items.
create table Workloads (
    WorkloadId serial primary key,
    CustomerId int not null references Customers,
    Reference text,
    DateCreated timestamp not null default now());

create table CustomerWorkloadBags (
    WorkloadBagId serial primary key,
    WorkloadId int not null references Workloads,
    UniqueReference text not null);

create table WorkloadItems (
    WorkloadItemId serial primary key,
    WorkloadId int not null references Workloads,
    Category text not null,
    ItemType text not null,
    Size text not null,
    ItemCount int not null,
    BadCount int not null default 0,
    Cost int);

create table Invoices (
    InvoiceId serial primary key,
    CustomerId int not null references Customers,
    WorkloadId int not null references Workloads);

-- A dispatch delivers an invoice's goods in sealed bags: one row a category packed in a seal.
create table Dispatches (
    DeliveryId serial primary key,
    InvoiceId int not null references Invoices);

create table DispatchBagSeals (
    DeliveryId int not null references Dispatches,
    BagSeal text not null,
    Category text not null);

create view vwDeliveryNoteCategoriesByBagSeal2 as
    select DeliveryId, BagSeal, string_agg(distinct Category, ', ') as Categories
    from DispatchBagSeals group by DeliveryId, BagSeal order by DeliveryId, BagSeal;

create view vwDeliveryNoteCategoriesByBagSeal as
    select d.InvoiceId, s.BagSeal, s.Categories
    from vwDeliveryNoteCategoriesByBagSeal2 s join Dispatches d on d.DeliveryId = s.DeliveryId;

create view vwDispatchesReadyToPrint as
    select d.DeliveryId, i.CustomerId, w.DateCreated
    from Dispatches d join Invoices i on i.InvoiceId = d.InvoiceId join Workloads w on w.WorkloadId = i.WorkloadId;

create view vwInvoicesReadyToPrint as
    select i.InvoiceId as Id, i.InvoiceId, i.CustomerId, w.DateCreated
    from Invoices i join Workloads w on w.WorkloadId = i.WorkloadId;

create function GetCustomerLoginFromGuid(text) returns setof CustomerLogins as $$
    select * from CustomerLogins where AccountGuid::text = lower($1)
$$ language sql stable;

create function GetWorkloadInventoryForInvoice(int)
    returns table (Category text, ItemType text, Size text, ItemCount int, BadCount int, Cost int) as $$
    select t.Category, t.ItemType, t.Size, t.ItemCount, t.BadCount, t.Cost
    from WorkloadItems t join Invoices i on i.WorkloadId = t.WorkloadId
    where i.InvoiceId = $1 order by t.Category, t.ItemType, t.Size
$$ language sql stable;

create function GetWorkloadInventoryForDispatches(int)
    returns table (Category text, ItemType text, Size text, ItemCount int, BadCount int, Cost int) as $$
    select t.Category, t.ItemType, t.Size, t.ItemCount, t.BadCount, t.Cost
    from WorkloadItems t join Invoices i on i.WorkloadId = t.WorkloadId join Dispatches d on d.InvoiceId = i.InvoiceId
    where d.DeliveryId = $1 order by t.Category, t.ItemType, t.Size
$$ language sql stable;

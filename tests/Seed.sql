-- The tests' data, loaded into a new database: ids are given in order from 1.
insert into Customers (Name, AddressLine1, AddressLine2, AddressCity, AddressPostCode) values
    ('Harbour Hotel & Spa', '1 Dock Road', 'V&A Waterfront', 'Cape Town', '8002'),
    ('Mountain Lodge', '9 Kloof Nek', NULL, 'Cape Town', '8001');
insert into CustomerLogins values
    ('11111111-1111-1111-1111-111111111111', 1, 'harbour-pass'),
    ('22222222-2222-2222-2222-222222222222', 2, 'lodge-pass');
insert into OperatorLogins values ('operator1', 'operator-pass');
insert into Workloads (CustomerId, Reference, DateCreated) values
    (1, 'PL-1001', '2026-11-02 09:30'), (1, NULL, '2026-11-09 10:00'), (2, 'ML-2001', '2026-11-03 08:15');
insert into CustomerWorkloadBags (WorkloadId, UniqueReference) values (1, 'BAG-0001'), (2, 'BAG-0002'), (3, 'BAG-0003');
insert into WorkloadItems (WorkloadId, Category, ItemType, Size, ItemCount, BadCount, Cost) values
    (1, 'Laundry', 'Towel', 'Large', 10, 2, 1250),
    (1, 'Laundry', 'Towel', 'Small', 4, 0, 500),
    (1, 'Linen', 'Sheet', 'Double', 3, 0, 2000),
    (1, 'Food and Bev', 'Napkin', 'Standard', 20, 0, NULL),
    (2, 'Linen', 'Pillowcase', 'Standard', 6, 0, 300),
    (3, 'Laundry', 'Robe', 'Medium', 2, 0, 4000);
insert into Invoices (CustomerId, WorkloadId) values (1, 1), (1, 2), (2, 3);
insert into Dispatches (InvoiceId) values (1), (2), (3);
insert into DispatchBagSeals values
    (1, 'SEAL-A', 'Laundry'), (1, 'SEAL-A', 'Linen'), (1, 'SEAL-B', 'Food and Bev'),
    (2, 'SEAL-C', 'Linen'), (3, 'SEAL-D', 'Laundry');

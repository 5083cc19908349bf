-- The Access workgroup information file (aaonecat32.mdw) that every connection names. The
-- System.Data.OleDb stand-in only requires that it exists, as Jet does; it checks no account.
CREATE TABLE Workgroup (Name TEXT(50));

-- The empty project database (Master/Project/rgp30.mdb) that every new project starts from and every
-- save copies its tables into. The build makes the file from this text with the sqlite3 CLI.
-- Tables and columns as 021 RGPData and 022 RGPObject read and write them; INT columns are read back
-- as Int32 as Jet's INTEGER (Long) columns were.

-- Database version: 1.6 and later read child objects ordered by SubNo; no 1.x upgrade runs.
CREATE TABLE RGPSystem (
    SysName VARCHAR(50) PRIMARY KEY,
    SysValue VARCHAR(255)
);
INSERT INTO RGPSystem (SysName, SysValue) VALUES ('DBVersion', '1.6');

-- Named values: LastKey (PropStr), CMPLLEVEL (PropInt).
CREATE TABLE RGPProperty (
    PropName VARCHAR(50) PRIMARY KEY,
    PropStr VARCHAR(255),
    PropInt INT
);

-- Project, folders, devices, screens and parts, each serialized to XML in Property.
CREATE TABLE RGPObjects (
    ID VARCHAR(50) PRIMARY KEY,
    PID VARCHAR(50),
    TypeNo INT,
    SubNo INT,
    Property TEXT,
    TypeName VARCHAR(255)
);

-- Users of the unit (RGP30SYS.xml).
CREATE TABLE Account (
    UserName VARCHAR(50) PRIMARY KEY,
    Password VARCHAR(50),
    Level INT DEFAULT 0
);

-- User symbols and system symbols: the same columns in the same order, as vSymbol unites them.
CREATE TABLE Symbol (
    SymbolName VARCHAR(20) NOT NULL UNIQUE,
    SlaveID VARCHAR(50),
    SlaveNo INT DEFAULT 0,
    AccessType INT DEFAULT 0,
    DeviceCode INT DEFAULT 0,
    AddressPos INT DEFAULT 0,
    BitPos INT DEFAULT 0,
    Comment VARCHAR(255),
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    SymbolType INT DEFAULT 0,
    Expression VARCHAR(255),
    IOMode INT DEFAULT 3
);
CREATE TABLE SymbolSys (
    SymbolName VARCHAR(20) NOT NULL UNIQUE,
    SlaveID VARCHAR(50),
    SlaveNo INT DEFAULT 0,
    AccessType INT DEFAULT 0,
    DeviceCode INT DEFAULT 0,
    AddressPos INT DEFAULT 0,
    BitPos INT DEFAULT 0,
    Comment VARCHAR(255),
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    SymbolType INT DEFAULT 0,
    Expression VARCHAR(255),
    IOMode INT DEFAULT 3
);
CREATE VIEW vSymbol AS SELECT * FROM Symbol UNION SELECT * FROM SymbolSys;

-- System symbols (RGPWorkspace.SymbolSysData).
INSERT INTO SymbolSys (SymbolName, SlaveID, SlaveNo, AccessType, DeviceCode, AddressPos, BitPos, Comment, SymbolType, Expression, IOMode) VALUES
    ('\SB\ALWAYSOFF', '', 0, 1, 4098, 10, 0, '', 1, '', 1),
    ('\SW\REBOOT', '', 0, 24, 4098, 3, 0, '', 1, '', 3),
    ('\SW\SHUTDOUN', '', 0, 24, 4098, 2, 0, '', 1, '', 3),
    ('\SB\ALWAYSON', '', 0, 1, 4098, 10, 1, '', 1, '', 1),
    ('\SW\COUNTER', '', 0, 24, 4098, 11, 0, '', 1, '', 3),
    ('\SB\COUNTER00', '', 0, 1, 4098, 11, 0, '', 1, '', 1),
    ('\SB\COUNTER01', '', 0, 1, 4098, 11, 1, '', 1, '', 1),
    ('\SB\COUNTER02', '', 0, 1, 4098, 11, 2, '', 1, '', 1),
    ('\SB\COUNTER03', '', 0, 1, 4098, 11, 3, '', 1, '', 1),
    ('\SB\COUNTER04', '', 0, 1, 4098, 11, 4, '', 1, '', 1),
    ('\SB\COUNTER05', '', 0, 1, 4098, 11, 5, '', 1, '', 1),
    ('\SB\COUNTER06', '', 0, 1, 4098, 11, 6, '', 1, '', 1),
    ('\SB\COUNTER07', '', 0, 1, 4098, 11, 7, '', 1, '', 1),
    ('\SB\COUNTER08', '', 0, 1, 4098, 11, 8, '', 1, '', 1),
    ('\SB\COUNTER09', '', 0, 1, 4098, 11, 9, '', 1, '', 1),
    ('\SB\COUNTER10', '', 0, 1, 4098, 11, 10, '', 1, '', 1),
    ('\SB\COUNTER11', '', 0, 1, 4098, 11, 11, '', 1, '', 1),
    ('\SB\COUNTER12', '', 0, 1, 4098, 11, 12, '', 1, '', 1),
    ('\SB\COUNTER13', '', 0, 1, 4098, 11, 13, '', 1, '', 1),
    ('\SB\COUNTER14', '', 0, 1, 4098, 11, 14, '', 1, '', 1),
    ('\SB\COUNTER15', '', 0, 1, 4098, 11, 15, '', 1, '', 1);

-- Text table: read by position (Grp, Number, Text).
CREATE TABLE StringTable (
    Grp INT DEFAULT 0,
    Number INT DEFAULT 0,
    Text VARCHAR(255),
    PRIMARY KEY (Grp, Number)
);

-- Picture library: files under the work folder's imgList.
CREATE TABLE PictureTable (
    Grp INT DEFAULT 0,
    Number INT DEFAULT 0 PRIMARY KEY,
    Path VARCHAR(255),
    Comment VARCHAR(255)
);

-- Device addresses of the parts.
CREATE TABLE AddressList (
    UID VARCHAR(50) PRIMARY KEY,
    DriverCode INT DEFAULT 0,
    DeviceCode INT DEFAULT 0,
    AccessType INT DEFAULT 0,
    BitPos INT DEFAULT 0,
    InterlockUID VARCHAR(50),
    OwnerID VARCHAR(50),
    PropertyType VARCHAR(50)
);

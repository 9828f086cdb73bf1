-- TuanStu 商户后台的表（SQLite，供 stubs/ 中的 SQL Server 替身使用）
CREATE TABLE Users (
    UserId INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName TEXT NOT NULL UNIQUE,
    Password TEXT NOT NULL
);

CREATE TABLE ShopTypes (
    ShopTypeId INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT NOT NULL,
    FlagName TEXT NOT NULL UNIQUE
);

CREATE TABLE Shops (
    ShopId INTEGER PRIMARY KEY AUTOINCREMENT,
    BossId INTEGER NOT NULL REFERENCES Users (UserId),
    Name TEXT NOT NULL,
    ShopTypeId INTEGER NOT NULL REFERENCES ShopTypes (ShopTypeId),
    Notice TEXT NOT NULL DEFAULT '暂无公告'
);

-- Belongs: 所属店铺类型的 FlagName
CREATE TABLE ItemTypes (
    TypeId INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT NOT NULL,
    Belongs TEXT NOT NULL
);

CREATE TABLE Items (
    ItemId INTEGER PRIMARY KEY AUTOINCREMENT,
    ShopId INTEGER NOT NULL REFERENCES Shops (ShopId),
    ListPrice NUMERIC NOT NULL,
    UnitPrice NUMERIC NOT NULL,
    Supplier INTEGER NOT NULL,
    Status BOOLEAN NOT NULL,
    Name TEXT NOT NULL,
    TypeId INTEGER NOT NULL,
    Image TEXT NOT NULL DEFAULT '',
    Descn TEXT NOT NULL DEFAULT '',
    Belongs TEXT NOT NULL,
    Hot BOOLEAN NOT NULL
);

CREATE TABLE Advertisements (
    AdId INTEGER PRIMARY KEY AUTOINCREMENT,
    ShopId INTEGER NOT NULL REFERENCES Shops (ShopId),
    ShopName TEXT NOT NULL,
    ShopTypeId INTEGER NOT NULL,
    Detail TEXT NOT NULL,
    Image TEXT NOT NULL DEFAULT '',
    Priority INTEGER NOT NULL,
    StartDatetime DATETIME NOT NULL,
    EndDatetime DATETIME NOT NULL,
    Enabled BOOLEAN NOT NULL
);

-- Status: EnumOrderStatus 的数值（0 OrderReceived, 1 Printed, 2 ReadyPrint, 3 Delivery）
CREATE TABLE Orders (
    OrderId INTEGER PRIMARY KEY AUTOINCREMENT,
    UserId INTEGER NOT NULL,
    ShopId INTEGER NOT NULL REFERENCES Shops (ShopId),
    OrderTime DATETIME NOT NULL,
    ReceiverName TEXT NOT NULL,
    ShipAddr1 TEXT NOT NULL,
    ShipAddr2 TEXT NOT NULL DEFAULT '',
    TotalPrice NUMERIC NOT NULL,
    AuthorizationNumber INTEGER NOT NULL DEFAULT 0,
    Status INTEGER NOT NULL,
    Phone TEXT NOT NULL,
    LongCode TEXT NOT NULL DEFAULT ''
);

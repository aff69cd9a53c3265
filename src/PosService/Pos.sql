CREATE TABLE Role (RoleID int PRIMARY KEY, RoleName text);
CREATE TABLE [User] (Username text PRIMARY KEY, Password text, RoleID int, KitchenID int);
CREATE TABLE Category (CateID int PRIMARY KEY, CateName text);
CREATE TABLE Card (CardID int PRIMARY KEY, IsFree bit);
CREATE TABLE Product (ProductID int PRIMARY KEY, ProductName text, Number int, Price money, CateID int, KitchenID int, IsApprove bit);
CREATE TABLE CardTurn (CardTurnID text PRIMARY KEY, Money money, CardID int);
CREATE TABLE [Transaction] (TransactionID integer PRIMARY KEY, TransactionDate datetime, TotalMoney money, CardTurnID text, KitchenID int, TypeID int);
CREATE TABLE TransactionDetail (TransactionID int, ProductID int, Number int, UnitPrice money, PRIMARY KEY (TransactionID, ProductID));

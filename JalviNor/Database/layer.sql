-- Purchased parts that TablePurchased reads as Layer.Purchased and Library.Purchased. On SQL Server
-- these are two schemas beside dbo; on MariaDB a schema is a database, so they are two databases
-- beside the engine's own, each table with the columns of its Purchased. Loaded by .ci/db.sh after
-- schema.sql, into the engine's database.

CREATE DATABASE IF NOT EXISTS `Layer`;
CREATE TABLE `Layer`.`Purchased` LIKE `Purchased`;
CREATE DATABASE IF NOT EXISTS `Library`;
CREATE TABLE `Library`.`Purchased` LIKE `Purchased`;

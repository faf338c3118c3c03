-- The suite's base: the store database the programs use and the user they sign in with
-- (retail / retail, from 127.0.0.1). Later files (10_, 20_, ...) add tables, procedures and seed rows.
CREATE DATABASE IF NOT EXISTS retail CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'retail'@'%' IDENTIFIED BY 'retail';
GRANT ALL PRIVILEGES ON *.* TO 'retail'@'%' WITH GRANT OPTION;
FLUSH PRIVILEGES;

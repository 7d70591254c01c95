-- 测试与示例用的 MariaDB 数据库和用户（仅本机）
CREATE DATABASE IF NOT EXISTS brirera DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'brirera'@'localhost' IDENTIFIED BY 'brirera';
GRANT ALL PRIVILEGES ON brirera.* TO 'brirera'@'localhost';
FLUSH PRIVILEGES;

-- 测试与示例用的 MariaDB 数据库和用户（仅本机）
CREATE DATABASE IF NOT EXISTS brirera DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'brirera'@'localhost' IDENTIFIED BY 'brirera';
GRANT ALL PRIVILEGES ON brirera.* TO 'brirera'@'localhost';
FLUSH PRIVILEGES;
-- 第二个库：切换数据库、只列本库视图与过程的测试
CREATE DATABASE IF NOT EXISTS brirera_second DEFAULT CHARACTER SET utf8mb4;
GRANT ALL PRIVILEGES ON brirera_second.* TO 'brirera'@'localhost';
FLUSH PRIVILEGES;

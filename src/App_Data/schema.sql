-- Tables of the SCM web application (MariaDB, utf8mb4). Each is created only when missing.

CREATE TABLE IF NOT EXISTS department (
    CD_DEPT VARCHAR(20) NOT NULL PRIMARY KEY,
    NM_DEPT VARCHAR(100),
    CD_CORP VARCHAR(20) NOT NULL
) DEFAULT CHARSET = utf8mb4;

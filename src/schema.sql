-- The hosts that the server manages, as the checker reads them from the server's database.
CREATE TABLE hosts (
   id SERIAL PRIMARY KEY,
   name VARCHAR(255) NOT NULL,
   dns VARCHAR(255),
   ip VARCHAR(64) NOT NULL,
   user_name VARCHAR(255) NOT NULL,
   password VARCHAR(255) NOT NULL,
   version VARCHAR(64),
   cluster_name VARCHAR(255)
);

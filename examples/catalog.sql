-- Database of the example and the tests: a user, a table of products and the procedure that
-- DBIndex calls. Loading it again starts the data afresh.
CREATE DATABASE IF NOT EXISTS searchnet;
CREATE USER IF NOT EXISTS 'searchnet'@'localhost' IDENTIFIED BY 'searchnet';
GRANT ALL PRIVILEGES ON searchnet.* TO 'searchnet'@'localhost';
USE searchnet;

DROP TABLE IF EXISTS Product;
CREATE TABLE Product (
    ProductId INT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    Category VARCHAR(50) NOT NULL,
    Supplier VARCHAR(100) NOT NULL,
    Price DECIMAL(10,2) NOT NULL,
    Stock INT NULL,
    Active BOOLEAN NOT NULL
) DEFAULT CHARSET = utf8mb4;

INSERT INTO Product VALUES
    (1, 'Red kayak', 'boats', 'Harbor Supply', 12.50, 7, TRUE),
    (2, 'Blue canoe', 'boats', 'River Works', 100.00, 30, TRUE),
    (3, 'Paddle for the river', 'gear', 'River Works', 3.10, NULL, FALSE),
    (4, 'Açaí bowl', 'food', 'Green Farm', 9.90, 15, TRUE),
    (5, 'Blue life vest', 'gear', 'Harbor Supply', 45.00, 2, TRUE),
    (6, 'Sea kayak', 'boats', 'Harbor Supply', 80.00, 11, FALSE);

-- Every row when both keys are NULL; else the rows of the keys given. A parameter named like a
-- column stands for the parameter, so the columns are qualified with p.
DROP PROCEDURE IF EXISTS ListProducts;
CREATE PROCEDURE ListProducts(IN ProductId INT, IN Category VARCHAR(50))
    SELECT p.ProductId, p.Name, p.Category, p.Supplier, p.Price, p.Stock, p.Active
    FROM Product p
    WHERE (ProductId IS NULL OR p.ProductId = ProductId)
      AND (Category IS NULL OR p.Category = Category)
    ORDER BY p.ProductId;

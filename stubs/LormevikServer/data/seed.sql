-- Stand-in for the product's server: the sample SQL database; PostgreSQL functions play its stored procedures.
-- Run as the postgres superuser (start.sh does): psql -v ON_ERROR_STOP=1 -f seed.sql
DROP DATABASE IF EXISTS lormevik_sample WITH (FORCE);
DROP ROLE IF EXISTS lormevik;
CREATE ROLE lormevik LOGIN PASSWORD 'lormevik';
CREATE DATABASE lormevik_sample OWNER lormevik;
\connect lormevik_sample
SET ROLE lormevik;

CREATE TABLE customer (
    customer_id integer PRIMARY KEY,
    name text NOT NULL,
    city text,
    country text,
    credit_limit numeric(12, 2),
    customer_since date,
    active boolean
);

CREATE TABLE sales_order (
    order_no text PRIMARY KEY,
    customer_id integer REFERENCES customer,
    order_date date,
    amount numeric(12, 2),
    status text
);

INSERT INTO customer VALUES
    (1001, 'Fjordline Shipping', 'Bergen', 'Norway', 250000, '2015-03-01', true),
    (1002, 'Nordlys Energy', 'Tromsø', 'Norway', 120000, '2018-09-15', true),
    (1003, 'Kattegat Foods', 'Aarhus', 'Denmark', 60000, '2020-01-20', true),
    (1004, 'Vänern Timber', 'Karlstad', 'Sweden', 10000, '2012-06-05', false);

INSERT INTO sales_order VALUES
    ('SO-2024-0101', 1001, '2024-01-12', 18250, 'Delivered'),
    ('SO-2024-0117', 1002, '2024-02-03', 7400.75, 'Delivered'),
    ('SO-2024-0142', 1001, '2024-03-21', 3120, 'Open'),
    ('SO-2024-0150', 1003, '2024-04-02', 12999, 'Open');

-- One customer by number.
CREATE FUNCTION get_customer(customer_no integer)
RETURNS TABLE (name text, city text, country text, credit_limit numeric, customer_since date, active boolean)
LANGUAGE sql STABLE AS $$
    SELECT c.name, c.city, c.country, c.credit_limit, c.customer_since, c.active
    FROM customer c WHERE c.customer_id = customer_no;
$$;

-- A customer's orders, optionally only those with a given status.
CREATE FUNCTION get_customer_orders(customer_no integer, order_status text DEFAULT NULL)
RETURNS TABLE (order_no text, order_date date, amount numeric, status text)
LANGUAGE sql STABLE AS $$
    SELECT o.order_no, o.order_date, o.amount, o.status
    FROM sales_order o
    WHERE o.customer_id = customer_no AND (order_status IS NULL OR o.status = order_status)
    ORDER BY o.order_date;
$$;

-- Totals per customer, no input.
CREATE FUNCTION get_order_totals()
RETURNS TABLE (customer text, orders bigint, total numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.name, count(o.order_no), coalesce(sum(o.amount), 0)
    FROM customer c LEFT JOIN sales_order o ON o.customer_id = c.customer_id
    GROUP BY c.name ORDER BY c.name;
$$;

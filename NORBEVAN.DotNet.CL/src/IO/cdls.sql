-- The bars table that SqliteDbOhlcviReader and MssqlDbOhlcviReader query: one row a bar, its time
-- in UTC. iss is 1 for a synthesized bar, which the readers skip.
create table cdls (
    bs varchar(16) not null,
    nsym varchar(3) not null,
    dsym varchar(3) not null,
    tfr varchar(3) not null,
    year int not null,
    month int not null,
    day int not null,
    hour int not null,
    minute int not null,
    iss int not null,
    opv decimal(18, 6) not null,
    hiv decimal(18, 6) not null,
    lov decimal(18, 6) not null,
    clv decimal(18, 6) not null,
    vlv int not null
);

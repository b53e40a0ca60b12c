create table userInfo (
    uName nvarchar(50) not null primary key,
    uPass nvarchar(50) not null,
    uSName nvarchar(50) not null,
    uPower int not null
);

create table formInfo (
    fCode nvarchar(50) not null primary key,
    fName nvarchar(50) not null,
    fPrice nvarchar(50) not null,
    fCName nvarchar(50) not null,
    fCPhone nvarchar(50) not null,
    fAddDate nvarchar(10) not null,
    fInvalidDate nvarchar(10) not null,
    fState nvarchar(10) not null,
    fLocal nvarchar(50) not null
);

insert into userInfo (uName, uPass, uSName, uPower) values ('admin', 'admin', '总管理员', 0);

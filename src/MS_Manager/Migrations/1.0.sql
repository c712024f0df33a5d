-- Base version 1.0: the tables of the monitoring server.
CREATE TABLE dbversion (version varchar(20) NOT NULL);
INSERT INTO dbversion (version) VALUES ('');

CREATE TABLE groups (
    id serial PRIMARY KEY,
    name varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE devices (
    id serial PRIMARY KEY,
    serial integer NOT NULL DEFAULT 0,
    typ integer NOT NULL DEFAULT 0
);

-- group_id and device_id are 0 when the site has none.
CREATE TABLE objects (
    id serial PRIMARY KEY,
    number integer NOT NULL DEFAULT 0,
    name varchar(255) NOT NULL DEFAULT '',
    group_id integer NOT NULL DEFAULT 0,
    device_id integer NOT NULL DEFAULT 0,
    razdel integer NOT NULL DEFAULT 0,
    settings text NOT NULL DEFAULT ''
);

CREATE TABLE sensors (
    id serial PRIMARY KEY,
    object_id integer NOT NULL REFERENCES objects (id) ON DELETE CASCADE,
    number integer NOT NULL DEFAULT 0,
    typ integer NOT NULL DEFAULT 0,
    name varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE objectimage (
    id serial PRIMARY KEY,
    object_id integer NOT NULL REFERENCES objects (id) ON DELETE CASCADE,
    data bytea
);

CREATE TABLE event (
    id bigserial PRIMARY KEY,
    object_id integer NOT NULL DEFAULT 0,
    event_time timestamp NOT NULL DEFAULT now(),
    code integer NOT NULL DEFAULT 0,
    text varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE deviceinfo (
    id bigserial PRIMARY KEY,
    device_id integer NOT NULL DEFAULT 0,
    create_time timestamp NOT NULL DEFAULT now(),
    level integer NOT NULL DEFAULT 0
);

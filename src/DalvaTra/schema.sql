-- Schema of the rating service for PostgreSQL, which stands in for the Oracle server.
-- Load it into the database bkpower: BKPOWER.USERWEB_ITEM_RATING_PKG.ITEM_RATING_UPDATE resolves there.
CREATE SCHEMA user_web;

CREATE TABLE user_web.item_rating
(
    item_uid bigint NOT NULL,
    username text NOT NULL,
    application text NOT NULL,
    star_rating integer NOT NULL,
    PRIMARY KEY (item_uid, username, application)
);

CREATE SCHEMA userweb_item_rating_pkg;

-- Records the user's rating of the item for the application; a second rating of the same is refused with errEXIST.
CREATE FUNCTION userweb_item_rating_pkg.item_rating_update("n_Item_uid" bigint, v_username text, v_application text,
    n_rating bigint, OUT v_errors text) AS $$
BEGIN
    INSERT INTO user_web.item_rating (item_uid, username, application, star_rating)
    VALUES ("n_Item_uid", v_username, v_application, n_rating);
EXCEPTION WHEN unique_violation THEN
    v_errors := 'errEXIST: the user has already rated this item from this application';
END;
$$ LANGUAGE plpgsql;
